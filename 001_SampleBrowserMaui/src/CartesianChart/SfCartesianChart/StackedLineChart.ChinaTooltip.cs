/*
 * Builds, in code, the chart tooltip for the China series: a bold title, a thin divider, and a row
 * holding a round marker and two labels bound to the tooltip's Item. Colors and the value
 * converter are looked up by key through GetResource, which checks the view's resources first and
 * the application's second, and returns null if neither has the key. The lookups run inside the
 * template factory, so they happen each time a tooltip is created.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Charts;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class StackedLineChart : SampleView
    {
        private DataTemplate CreateChinaTooltipTemplate()
        {
            // The factory lambda runs each time the chart inflates the template, so every tooltip
            // gets its own new set of views.
            return new DataTemplate(() =>
            {
                var contentBackground = GetResource("ContentBackground");
                var seriesColor = GetResource("series4Dark");
                // The as cast gives null if the key is absent or the value is not a converter; the
                // bindings then show Item without conversion.
                var valueConverter = GetResource("ValueConverter") as IValueConverter;

                var container = new StackLayout();

                var title = new Label
                {
                    Text = "China",
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    Margin = new Thickness(0, 2, 0, 2),
                    FontSize = 13
                };
                // Passing the same value for light and dark gives this label one color in both
                // themes.
                title.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);
                container.Children.Add(title);

                var divider = new BoxView
                {
                    HeightRequest = 1,
                    WidthRequest = 87
                };
                // The divider is fixed at 87 by 1, whatever the width of the text above it.
                divider.SetAppTheme<object>(BoxView.ColorProperty, contentBackground, contentBackground);
                container.Children.Add(divider);

                var row = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Fill,
                    Spacing = 0,
                    Padding = new Thickness(3),
                    Margin = new Thickness(0),
                    HorizontalOptions = LayoutOptions.Center
                };

                var marker = new Ellipse
                {
                    StrokeThickness = 2,
                    HeightRequest = 10,
                    WidthRequest = 10,
                    Margin = new Thickness(0, 1, 3, 0)
                };
                marker.SetAppTheme<object>(Shape.StrokeProperty, contentBackground, contentBackground);
                marker.SetAppTheme<object>(Shape.FillProperty, seriesColor, seriesColor);
                row.Children.Add(marker);

                var nameLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    Margin = new Thickness(3, 0, 3, 0)
                };
                // Both labels bind the same Item and differ only in the converter parameter, here
                // Name.
                nameLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Name"));
                nameLabel.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);
                row.Children.Add(nameLabel);

                var sizeLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.End,
                    FontFamily = "Helvetica",
                    Margin = new Thickness(0, 0, 3, 0),
                    FontSize = 12
                };
                // The string format wraps the converted value, so a value of 12.5 is shown as " :
                // 12.5%".
                sizeLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Size", stringFormat: " :  {0}%"));
                sizeLabel.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);
                row.Children.Add(sizeLabel);

                container.Children.Add(row);
                return container;
            });
        }

        /// <summary>
        /// The view's own dictionary wins over the application's, and a key found in neither yields
        /// null.
        /// </summary>
        private object GetResource(string key)
        {
            // The null check on Resources keeps a view with no dictionary from throwing before the
            // application fallback.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // Reached only when the key is missing locally, and skipped when no application is
            // running.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
