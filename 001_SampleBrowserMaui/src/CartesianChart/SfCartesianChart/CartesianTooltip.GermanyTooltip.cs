/*
 * Builds, in code, a data template for a chart tooltip that shows a fixed "Germany" header, a
 * divider line, and a row holding a colored marker, a name and a value taken from the hovered
 * item. Styling values are looked up first in the view's resources and then in the application's,
 * so any of them may be null if neither dictionary defines the key. The factory passed to
 * DataTemplate runs each time content is created from the template, so the lookups and controls
 * are repeated for every tooltip instance.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class CartesianTooltip : SampleView
    {
        public CartesianTooltip()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Local resources win over application-wide ones with the same key; when neither
        /// dictionary has the key it returns null, and the callers below pass that null straight to
        /// the property setters.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return null;
        }

        private DataTemplate CreateTooltipTemplate()
        {
            return new DataTemplate(() =>
            {
                var contentBackground = GetResource("ContentBackground");
                // The as-cast yields null if the resource is missing or is not an IValueConverter,
                // and the bindings below then show Item without any conversion.
                var valueConverter = GetResource("ValueConverter") as IValueConverter;

                var layout = new StackLayout();

                var header = new Label
                {
                    Text = "Germany",
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    Margin = new Thickness(0, 2, 0, 2),
                    FontSize = 12
                };
                // The same resource is given for both light and dark themes, so this text color
                // stays fixed across themes; despite its key name it serves as a foreground color
                // here.
                header.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);
                Grid.SetRow(header, 0);
                layout.Children.Add(header);

                var divider = new BoxView
                {
                    HeightRequest = 1,
                    WidthRequest = 100
                };
                divider.SetAppTheme<object>(BoxView.ColorProperty, contentBackground, contentBackground);
                layout.Children.Add(divider);

                var row = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Fill,
                    Spacing = 0,
                    Padding = new Thickness(3),
                    Margin = new Thickness(0)
                };

                var marker = new Ellipse
                {
                    TranslationY = -1,
                    StrokeThickness = 2,
                    HeightRequest = 10,
                    WidthRequest = 10,
                    Margin = new Thickness(0, 3, 3, 0)
                };
                marker.SetAppTheme<object>(Shape.StrokeProperty, contentBackground, contentBackground);
                // The marker fill is the only value here with separate light and dark resource
                // keys, so the dot follows the theme while the text and outlines do not.
                marker.SetAppTheme<object>(Shape.FillProperty, GetResource("series1Light"), GetResource("series1Dark"));
                row.Children.Add(marker);

                var nameLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    Margin = new Thickness(3, 0, 3, 0)
                };
                // Both labels bind the same Item path, so the converter parameter ("Value1" here,
                // "Value" below) is the only thing that makes their texts differ.
                nameLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Value1"));
                nameLabel.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);
                row.Children.Add(nameLabel);

                var valueLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.End,
                    FontFamily = "Helvetica",
                    Margin = new Thickness(0, 0, 3, 0),
                    FontSize = 12
                };
                // The format wraps the converter's output, so for example a converted value of 85
                // is shown as " :  85M".
                valueLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Value", stringFormat: " :  {0}M"));
                valueLabel.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);
                row.Children.Add(valueLabel);

                layout.Children.Add(row);

                // The outer stack holds, top to bottom, the header, the divider and the horizontal
                // marker, name and value row.
                return layout;
            });
        }
    }
}
