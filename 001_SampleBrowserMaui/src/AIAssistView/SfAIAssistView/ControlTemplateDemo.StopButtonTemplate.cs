/*
 * Builds in code the view shown for the stop-responding control: a fixed-height ContentView whose
 * content switches between a tappable "Stop Responding" pill and a dimmed "Cancelling..." pill,
 * depending on the bound EnableStopResponse value. Both pills are built up front, and two data
 * triggers decide which one is shown. Colours come from named resources through a local lookup.
 * Taps are routed to StopRespondingCommand by binding, so the code in this file holds no state of
 * its own.
 */
using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView;

public partial class ControlTemplateDemo : SampleView
{
    /// <summary>
    /// Returns the root view as object; the state and command it binds to come from whatever
    /// BindingContext the returned view inherits.
    /// </summary>
    private object LoadDataTemplate()
    {
        // Checks the page's own Resources first and falls back to the application dictionary by
        // direct indexing, so each key must exist in one of the two.
        object StaticResource(string key) =>
            Resources.TryGetValue(key, out var value) ? value : Application.Current!.Resources[key];

        var stopIcon = new Label
        {
            Text = "\ue7eb",
            FontFamily = "MauiSampleFontIcon",
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            HeightRequest = 18,
            Margin = new Thickness(0, 0, 8, 0),
            WidthRequest = 18,
            FontSize = 18
        };
        Grid.SetColumn(stopIcon, 0);
        // The same resource is passed for both the light and the dark theme, so any theme
        // difference must come from the resource itself.
        stopIcon.SetAppTheme(Label.TextColorProperty, StaticResource("PrimaryBackground"), StaticResource("PrimaryBackground"));

        var stopLabel = new Label
        {
            Text = "Stop Responding",
            HorizontalTextAlignment = TextAlignment.Center,
            FontFamily = "Roboto-Medium",
            VerticalTextAlignment = TextAlignment.Center,
            CharacterSpacing = 0.1,
            HorizontalOptions = LayoutOptions.Center,
            HeightRequest = 40,
            FontSize = 14,
            LineHeight = 1
        };
        Grid.SetColumn(stopLabel, 1);
        stopLabel.SetAppTheme(Label.TextColorProperty, StaticResource("PrimaryBackground"), StaticResource("PrimaryBackground"));

        // The Auto column sizes to the icon (18 wide plus the 8 right margin, so 26), and the star
        // column takes the rest for the label.
        var stopGrid = new Grid
        {
            ColumnDefinitions =
            {
                new (GridLength.Auto),
                new (GridLength.Star)
            },
            Padding = new Thickness(24, 10),
            Children =
            {
                stopIcon,
                stopLabel
            }
        };
        stopGrid.SetAppTheme(VisualElement.BackgroundProperty, StaticResource("ContentBackground"), StaticResource("ContentBackground"));

        var tapGesture = new TapGestureRecognizer();
        // The path is resolved against the gesture's inherited BindingContext, not against a fixed
        // object.
        tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("StopRespondingCommand"));

        var effectsView = new SfEffectsViewAdv
        {
            Content = stopGrid
        };
        // The light value comes first and the dark value second, giving a black highlight and
        // ripple on light theme and a white one on dark theme.
        effectsView.SetAppTheme<Brush>(SfEffectsView.HighlightBackgroundProperty, new SolidColorBrush(Color.FromArgb("#000000")), new SolidColorBrush(Color.FromArgb("#FFFFFF")));
        effectsView.SetAppTheme<Brush>(SfEffectsView.RippleBackgroundProperty, new SolidColorBrush(Color.FromArgb("#000000")), new SolidColorBrush(Color.FromArgb("#FFFFFF")));
        // The tap is attached to the effects view rather than the label, so a tap anywhere on the
        // padded pill runs the command and shows the ripple.
        effectsView.GestureRecognizers.Add(tapGesture);

        var stopBorder = new Border
        {
            StrokeThickness = 1,
            HeightRequest = 40,
            StrokeShape = new RoundRectangle { CornerRadius = 20 },
            Content = effectsView
        };
        stopBorder.SetAppTheme(Border.StrokeProperty, StaticResource("BorderAlt1"), StaticResource("BorderAlt1"));

        var cancellingLabel = new Label
        {
            Text = "Cancelling...",
            HorizontalTextAlignment = TextAlignment.Center,
            FontFamily = "Roboto-Medium",
            VerticalTextAlignment = TextAlignment.Center,
            CharacterSpacing = 0.1,
            HorizontalOptions = LayoutOptions.Center,
            HeightRequest = 40,
            FontSize = 14,
            LineHeight = 1
        };
        Grid.SetColumn(cancellingLabel, 0);
        cancellingLabel.SetAppTheme(Label.TextColorProperty, StaticResource("ForegroundDisabled"), StaticResource("ForegroundDisabled"));

        var cancellingGrid = new Grid
        {
            Padding = new Thickness(24, 10),
            Children =
            {
                cancellingLabel
            }
        };
        cancellingGrid.SetAppTheme(VisualElement.BackgroundProperty, StaticResource("ContentBackground"), StaticResource("ContentBackground"));

        var cancellingBorder = new Border
        {
            StrokeThickness = 1,
            HeightRequest = 40,
            StrokeShape = new RoundRectangle { CornerRadius = 20 },
            Content = cancellingGrid
        };
        cancellingBorder.SetAppTheme(Border.StrokeProperty, StaticResource("BorderAlt3"), StaticResource("BorderAlt3"));
        // This pill is only shown when EnableStopResponse is false, so the binding keeps it
        // disabled while it is visible.
        cancellingBorder.SetBinding(VisualElement.IsEnabledProperty, new Binding("EnableStopResponse"));

        return new ContentView
        {
            HeightRequest = 72,
            HorizontalOptions = LayoutOptions.Center,
            Triggers =
            {
                new DataTrigger(typeof(ContentView))
                {
                    // The two triggers cover opposite values; while neither matches, the
                    // ContentView keeps its default content, and each trigger reuses the same
                    // prebuilt border instance.
                    Binding = new Binding("EnableStopResponse"),
                    Value = "True",
                    Setters =
                    {
                        new Setter { Property = ContentView.ContentProperty, Value = stopBorder }
                    }
                },
                new DataTrigger(typeof(ContentView))
                {
                    Binding = new Binding("EnableStopResponse"),
                    Value = "False",
                    Setters =
                    {
                        new Setter { Property = ContentView.ContentProperty, Value = cancellingBorder }
                    }
                }
            }
        };
    }
}
