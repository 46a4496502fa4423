using Microsoft.Maui.Controls.Shapes;

namespace SampleBrowser.Maui.AIAssistView.SfAIAssistView;

/// <summary>
/// The compose options of the control template sample: tone, format and length of a draft.
/// </summary>
public partial class ComposeView : ScrollView
{
    /// <summary>
    /// Makes the view of a format: its name in a border, bold while it is chosen; a tap chooses it.
    /// </summary>
    private object LoadFormatItemTemplate()
    {
        var name = new Label { FontFamily = "Roboto-Regular", FontSize = 14, Padding = new Thickness(12, 6) };
        name.SetBinding(Label.TextProperty, nameof(FormatModel.FormatContent));
        name.SetBinding(Label.FontAttributesProperty, new Binding(nameof(FormatModel.IsSelected), converter: new FontAttributeConverter()));
        var tap = new TapGestureRecognizer();
        tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.FormatTappedCommand", source: this));
        tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
        var border = new Border { Margin = new Thickness(3), StrokeShape = new RoundRectangle { CornerRadius = 10 }, Content = name };
        border.GestureRecognizers.Add(tap);
        return border;
    }
}
