/*
 * Code-behind for a stacked line chart sample view. The constructor loads the markup, a checkbox
 * handler turns the chart's trackball on or off, and a tooltip template is built in code. The
 * template looks up colors and a value converter by key, first in the view's resources and then in
 * the application's. It stacks a title, a thin separator and a row with a marker, a name and a
 * percentage bound to the item under the tooltip.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class StackedLineChart : SampleView
    {
        public StackedLineChart()
        {
            // Runs first so that the elements declared in the markup, including chart used by the
            // handler below, exist.
            InitializeComponent();
        }

        private void IsTrackBallVisible_Checked(object sender, Microsoft.Maui.Controls.CheckedChangedEventArgs e)
        {
            // Changes raised before the view has loaded are ignored; after that, the checkbox
            // value is copied straight to the trackball's Show flag.
            if (IsLoaded)
            {
                chart.TrackBallBehavior.Show = (bool)e.Value;
            }
        }

        /// <summary>
        /// Keys in the view's own resources win over the application's; if neither has the key,
        /// null is returned and the caller gets a null color or converter.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }

        private DataTemplate CreateTooltipTemplate()
        {
            // The factory lambda runs each time the template creates content, so every tooltip
            // gets new controls and repeats the resource lookups.
            return new DataTemplate(() =>
            {
                var contentBackground = FindResource("ContentBackground");
                var seriesColor = FindResource("series3Dark");
                // The as cast gives null when the resource is missing or is not a converter, and
                // the bindings below then show the item without conversion.
                var valueConverter = FindResource("ValueConverter") as IValueConverter;

                var titleLabel = new Label
                {
                    Text = "Cameroon",
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    Margin = new Thickness(0, 2, 0, 2),
                    FontSize = 13
                };
                // The same resource is passed for both light and dark themes, so the color does
                // not change with the theme.
                titleLabel.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);

                var separator = new BoxView
                {
                    HeightRequest = 1,
                    WidthRequest = 87
                };
                separator.SetAppTheme<object>(BoxView.ColorProperty, contentBackground, contentBackground);

                var marker = new Ellipse
                {
                    StrokeThickness = 2,
                    HeightRequest = 10,
                    WidthRequest = 10,
                    Margin = new Thickness(0, 1, 3, 0)
                };
                marker.SetAppTheme<object>(Shape.StrokeProperty, contentBackground, contentBackground);
                marker.SetAppTheme<object>(Shape.FillProperty, seriesColor, seriesColor);

                var nameLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    Margin = new Thickness(3, 0, 3, 0)
                };
                // Both labels bind to the same Item path and differ only in the converter
                // parameter, Name here and Value below.
                nameLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Name"));
                nameLabel.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);

                var valueLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.End,
                    FontFamily = "Helvetica",
                    Margin = new Thickness(0, 0, 3, 0),
                    FontSize = 12
                };
                // The format wraps the converted value, so a converted 42 is shown as " :  42%".
                valueLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Value", stringFormat: " :  {0}%"));
                valueLabel.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);

                // Spacing is zero, so the gaps between marker, name and value come only from the
                // children's margins and the padding.
                var valueRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Fill,
                    Spacing = 0,
                    Padding = new Thickness(3),
                    Margin = new Thickness(0),
                    HorizontalOptions = LayoutOptions.Center
                };
                valueRow.Children.Add(marker);
                valueRow.Children.Add(nameLabel);
                valueRow.Children.Add(valueLabel);

                // The default vertical stack places the title above the 87-wide, 1-high separator
                // and the value row.
                var layout = new StackLayout();
                layout.Children.Add(titleLabel);
                layout.Children.Add(separator);
                layout.Children.Add(valueRow);

                return layout;
            });
        }
    }
}
