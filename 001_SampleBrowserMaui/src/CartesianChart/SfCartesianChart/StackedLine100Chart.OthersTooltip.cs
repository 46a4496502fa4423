/*
 * Builds the tooltip template for the chart's "Others" entry and resolves the resources it uses.
 * Each tooltip shows a coloured bar beside two lines of text: a name line and a bold "Others" line
 * followed by a percentage. Both text lines bind to the tooltip's Item through one converter, and
 * a converter parameter picks which value each line shows. FindResource supplies the marker
 * colour, the text colour and the converter.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class StackedLine100Chart : SampleView
    {
        private DataTemplate CreateOthersTooltipTemplate()
        {
            // The factory runs each time a tooltip view is created, so resources are looked up
            // again for every instance.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout { Orientation = StackOrientation.Horizontal };

                var marker = new Rectangle
                {
                    HeightRequest = 35,
                    WidthRequest = 8
                };
                var markerFill = FindResource("series4Dark");
                // Light and dark get the same value, so the fill does not change with the theme.
                marker.SetAppTheme(Shape.FillProperty, markerFill, markerFill);
                layout.Children.Add(marker);

                var textLayout = new StackLayout { Orientation = StackOrientation.Vertical };
                // The "as" cast gives null if the resource is missing or is not an
                // IValueConverter.
                var converter = FindResource("ValueConverter") as IValueConverter;
                var textColor = FindResource("ContentBackground");

                var nameLabel = new Label
                {
                    FontSize = 13,
                    Padding = new Thickness(5, 0, 0, 0)
                };
                // The converter parameter "Name" picks which part of Item this label shows.
                nameLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: converter, converterParameter: "Name"));
                nameLabel.SetAppTheme(Label.TextColorProperty, textColor, textColor);
                textLayout.Children.Add(nameLabel);

                var titleSpan = new Span
                {
                    Text = "Others",
                    FontAttributes = FontAttributes.Bold
                };
                titleSpan.SetAppTheme(Span.TextColorProperty, textColor, textColor);

                var valueSpan = new Span();
                // If the converter returns 12.5 for "Size", this span reads " : 12.5%", and the
                // label shows "Others : 12.5%".
                valueSpan.SetBinding(Span.TextProperty, new Binding("Item", converter: converter, converterParameter: "Size", stringFormat: " : {0}%"));
                valueSpan.SetAppTheme(Span.TextColorProperty, textColor, textColor);

                var formattedText = new FormattedString();
                formattedText.Spans.Add(titleSpan);
                formattedText.Spans.Add(valueSpan);

                var valueLabel = new Label
                {
                    FontSize = 12,
                    Padding = new Thickness(5, 0, 0, 0),
                    Margin = new Thickness(0, 0, 3, 0),
                    FormattedText = formattedText
                };
                textLayout.Children.Add(valueLabel);

                layout.Children.Add(textLayout);
                return layout;
            });
        }

        /// <summary>
        /// Page resources win over application resources, and a key found in neither returns null.
        /// </summary>
        private object? FindResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }
    }
}
