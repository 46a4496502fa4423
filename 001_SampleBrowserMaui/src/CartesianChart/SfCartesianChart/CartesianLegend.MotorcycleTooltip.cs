/*
 * Builds the view shown for each item of the motorcycle series: a bold title, a one-unit divider,
 * and a row holding a filled round marker followed by name and value labels bound to the item.
 * Colors and the converter are looked up by key through GetTemplateResource, first in this view's
 * resources and then in the application's. The template's binding context must expose an Item
 * property, since both labels bind to it.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class CartesianLegend : SampleView
    {
        /// <summary>
        /// DataTemplate runs its factory each time it is instantiated, so every use gets its own
        /// new view tree rather than a shared one.
        /// </summary>
        private DataTemplate LoadDataTemplate()
        {
            return new DataTemplate(() =>
            {
                // Looked up inside the factory, so resources are resolved when each view is
                // created; a missing key gives null and the properties set from it stay unset.
                object contentBackground = GetTemplateResource("ContentBackground");
                // The cast yields null if the key is missing or holds something that is not an
                // IValueConverter, and the bindings then pass Item through unconverted.
                IValueConverter valueConverter = GetTemplateResource("ValueConverter") as IValueConverter;

                var verticalStackLayout = new VerticalStackLayout();

                var titleLabel = new Label
                {
                    Text = "Motorcycle",
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    Margin = new Thickness(0, 2, 0, 2),
                    FontSize = 12
                };
                // The same value is given for light and dark themes, so this color does not change
                // when the theme does.
                titleLabel.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);
                Grid.SetRow(titleLabel, 0);
                verticalStackLayout.Children.Add(titleLabel);

                var divider = new BoxView
                {
                    HeightRequest = 1,
                    WidthRequest = 100
                };
                divider.SetAppTheme<object>(BoxView.ColorProperty, contentBackground, contentBackground);
                verticalStackLayout.Children.Add(divider);

                var horizontalStackLayout = new HorizontalStackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Fill,
                    Spacing = 0,
                    Padding = new Thickness(3),
                    Margin = new Thickness(0)
                };

                var marker = new Ellipse
                {
                    StrokeThickness = 2,
                    HeightRequest = 10,
                    WidthRequest = 10,
                    Fill = new SolidColorBrush(new Color(0.4627451f, 0.25882354f, 0.6627451f, 1f)),
                    Margin = new Thickness(0, 3, 3, 0)
                };
                marker.SetAppTheme<object>(Shape.StrokeProperty, contentBackground, contentBackground);
                horizontalStackLayout.Children.Add(marker);

                var nameLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    Margin = new Thickness(3, 0, 3, 0)
                };
                // The parameter "Name" is handed to the converter with Item, which decides the
                // text shown.
                nameLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Name"));
                nameLabel.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);
                horizontalStackLayout.Children.Add(nameLabel);

                var valueLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    FontFamily = "Helvetica",
                    Margin = new Thickness(0, 0, 3, 0),
                    FontSize = 12
                };
                // The format wraps the converted result, so a value of 25 displays as " :  25".
                valueLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Value", stringFormat: " :  {0}"));
                valueLabel.SetAppTheme<object>(Label.TextColorProperty, contentBackground, contentBackground);
                horizontalStackLayout.Children.Add(valueLabel);

                verticalStackLayout.Children.Add(horizontalStackLayout);
                return verticalStackLayout;
            });
        }

        /// <summary>
        /// Checks this view's resources before the application's, so a local entry overrides an
        /// application-wide one with the same key; returns null when neither has it.
        /// </summary>
        private object GetTemplateResource(string key)
        {
            // Resources can be null when no dictionary has been set, so it is checked before
            // lookup.
            if (Resources != null && Resources.TryGetValue(key, out object value))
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
