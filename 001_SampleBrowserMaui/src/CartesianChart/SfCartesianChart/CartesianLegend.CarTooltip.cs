/*
 * Builds the tooltip layout for a Cartesian chart sample page as a DataTemplate defined in code.
 * FindResource resolves styling values by key, first from the page's own resources and then from
 * the application's, so the template can use a text color and a value converter without defining
 * them itself. Each time the template produces content, it looks those resources up again. It then
 * stacks a bold header, a thin separator, and a row that holds a colored marker with name and
 * value labels. Both labels bind to the same Item and differ only in the converter parameter they
 * pass.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Toolkit.EffectsView;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class CartesianLegend : SampleView
    {
        public CartesianLegend()
        {
            // Loads the page's content and resources as declared in markup.
            this.InitializeComponent();
        }

        /// <summary>
        /// A page resource wins over an application resource with the same key. A key found in
        /// neither place yields null rather than throwing, so callers must cope with null.
        /// </summary>
        private object? FindResource(string key)
        {
            if (this.Resources != null && this.Resources.TryGetValue(key, out object? value))
            {
                return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object? appValue))
            {
                return appValue;
            }

            return null;
        }

        private DataTemplate CreateTooltipTemplate()
        {
            // The factory lambda runs each time the template creates content, so resources are
            // read at that moment, not when CreateTooltipTemplate is called.
            return new DataTemplate(() =>
            {
                // The `as` casts turn a missing or wrongly typed resource into null. The labels
                // then get a null text color and the marker gets no stroke.
                var contentBackground = this.FindResource("ContentBackground") as Color;
                var valueConverter = this.FindResource("ValueConverter") as IValueConverter;

                var layout = new VerticalStackLayout();

                var header = new Label
                {
                    Text = "Car",
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    TextColor = contentBackground,
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    Margin = new Thickness(0, 2, 0, 2),
                    FontSize = 12
                };
                Grid.SetRow(header, 0);
                layout.Children.Add(header);

                var separator = new BoxView
                {
                    Color = contentBackground,
                    HeightRequest = 1,
                    WidthRequest = 100
                };
                layout.Children.Add(separator);

                var itemLayout = new HorizontalStackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Fill,
                    Spacing = 0,
                    Padding = new Thickness(3),
                    Margin = new Thickness(0)
                };

                var marker = new Ellipse
                {
                    Stroke = contentBackground != null ? new SolidColorBrush(contentBackground) : null,
                    HorizontalOptions = LayoutOptions.Center,
                    StrokeThickness = 2,
                    HeightRequest = 10,
                    WidthRequest = 10,
                    Fill = new SolidColorBrush(Color.FromRgb(35, 74, 118)),
                    Margin = new Thickness(0, 3, 3, 0)
                };
                itemLayout.Children.Add(marker);

                var nameLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = contentBackground,
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    Margin = new Thickness(3, 0, 3, 0)
                };
                // Binds the whole Item rather than one property of it, and the converter chooses
                // what to show based on the "Name" parameter.
                nameLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Name"));
                itemLayout.Children.Add(nameLabel);

                var valueLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    TextColor = contentBackground,
                    FontFamily = "Helvetica",
                    Margin = new Thickness(0, 0, 3, 0),
                    FontSize = 12
                };
                // Uses the same source and converter as the name label, but with the parameter
                // "Value". If the converter returns 42, the string format yields " :  42", which
                // puts the colon separator after the name.
                valueLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: valueConverter, converterParameter: "Value", stringFormat: " :  {0}"));
                itemLayout.Children.Add(valueLabel);

                layout.Children.Add(itemLayout);

                return layout;
            });
        }
    }
}
