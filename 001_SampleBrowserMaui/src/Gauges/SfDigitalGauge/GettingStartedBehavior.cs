using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Gauges.SfDigitalGauge;

/// <summary>
/// Makes the colour swatches of the digital gauge sample's options pickable: a tapped swatch's colour
/// becomes the lit segments' colour (first row) or the unlit segments' colour (second row). The rows
/// are found by their x:Name.
/// </summary>
public class GettingStartedBehavior : Behavior<SampleView>
{
    private Grid? strokeColorGrid;
    private Grid? disabledStrokeColorGrid;

    /// <summary>
    /// Called when attached to the sample: hooks a tap on every swatch.
    /// </summary>
    /// <param name="bindable">The sample view.</param>
    protected override void OnAttachedTo(SampleView bindable)
    {
        base.OnAttachedTo(bindable);
        this.strokeColorGrid = bindable.FindByName<Grid>("strokeColorGrid");
        this.disabledStrokeColorGrid = bindable.FindByName<Grid>("diabledStrokeColorGrid");
        foreach (var swatch in this.Swatches())
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += this.OnSwatchTapped;
            swatch.GestureRecognizers.Add(tap);
        }
    }

    /// <summary>
    /// Called when detached from the sample: the swatches no longer answer taps.
    /// </summary>
    /// <param name="bindable">The sample view.</param>
    protected override void OnDetachingFrom(SampleView bindable)
    {
        foreach (var swatch in this.Swatches())
        {
            swatch.GestureRecognizers.Clear();
        }

        base.OnDetachingFrom(bindable);
    }

    private IEnumerable<Border> Swatches()
    {
        return new[] { this.strokeColorGrid, this.disabledStrokeColorGrid }
            .SelectMany(grid => grid?.Children.OfType<Border>() ?? Enumerable.Empty<Border>());
    }

    private void OnSwatchTapped(object? sender, TappedEventArgs e)
    {
        var swatch = (Border)sender!;
        var row = (Grid)swatch.Parent;
        if (row.BindingContext is ViewModel viewModel)
        {
            if (row == this.strokeColorGrid)
            {
                viewModel.CharacterStroke = swatch.BackgroundColor;
            }
            else
            {
                viewModel.DisabledSegmentStroke = swatch.BackgroundColor;
            }
        }
    }
}
