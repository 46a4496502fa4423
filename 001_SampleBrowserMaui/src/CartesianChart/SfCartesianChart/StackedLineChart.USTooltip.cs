/*
 * Builds the tooltip content for the chart's US series: a bold "US" title, a thin divider, then a
 * row with a filled marker, the point's name and its low value as a percentage. Colours, the
 * marker fill and the value converter come from FindTemplateResource, which checks the page's
 * resources before the application's.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart;

public partial class StackedLineChart : SampleView
{
    /// <summary>
    /// The factory lambda builds a new visual tree and repeats the resource lookups each time the
    /// template is instantiated.
    /// </summary>
    private DataTemplate CreateUSTooltipTemplate()
    {
        return new DataTemplate(() =>
        {
            var contentBackground = FindTemplateResource("ContentBackground");
            var seriesFill = FindTemplateResource("series2Dark");
            // If this key is missing or its value is not an IValueConverter, the `as` cast yields
            // null and both bindings run without a converter.
            var valueConverter = FindTemplateResource("ValueConverter") as IValueConverter;

            var title = new Label
            {
                Text = "US",
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                FontFamily = "Helvetica",
                Margin = new Thickness(0, 2, 0, 2),
                FontSize = 13
            };
            // The resource comes back typed as object, so it is applied through SetValue rather
            // than a typed property initializer.
            title.SetValue(Label.TextColorProperty, contentBackground);

            var divider = new BoxView
            {
                HeightRequest = 1,
                WidthRequest = 87
            };
            divider.SetValue(BoxView.ColorProperty, contentBackground);

            var marker = new Ellipse
            {
                StrokeThickness = 2,
                HeightRequest = 10,
                WidthRequest = 10,
                Margin = new Thickness(0, 1, 3, 0)
            };
            marker.SetValue(Shape.StrokeProperty, contentBackground);
            marker.SetValue(Shape.FillProperty, seriesFill);

            var nameLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Start,
                FontFamily = "Helvetica",
                FontSize = 12,
                Margin = new Thickness(3, 0, 3, 0)
            };
            // Binds to the Item property of the tooltip's binding context; the parameter "Name" is
            // passed to the converter.
            nameLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Name"));
            nameLabel.SetValue(Label.TextColorProperty, contentBackground);

            var valueLabel = new Label
            {
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.End,
                FontFamily = "Helvetica",
                Margin = new Thickness(0, 0, 3, 0),
                FontSize = 12
            };
            // The format wraps whatever the converter returns, so a converted value of 12 displays
            // as " :  12%".
            valueLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Low", stringFormat: " :  {0}%"));
            valueLabel.SetValue(Label.TextColorProperty, contentBackground);

            var row = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Fill,
                Spacing = 0,
                Padding = new Thickness(3),
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center
            };
            // The order of these Add calls sets the left-to-right order: marker, then name, then
            // value.
            row.Children.Add(marker);
            row.Children.Add(nameLabel);
            row.Children.Add(valueLabel);

            var layout = new StackLayout();
            // The default vertical stack places the title on top, the divider under it, and the
            // data row last.
            layout.Children.Add(title);
            layout.Children.Add(divider);
            layout.Children.Add(row);
            return layout;
        });
    }

    /// <summary>
    /// A page entry wins over an application entry with the same key; if neither has the key, the
    /// method returns null.
    /// </summary>
    private object FindTemplateResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        return null;
    }
}
