/*
 * Builds a data template for the chart sample: a bold "UK" heading, a thin separator line, and a
 * horizontal row holding a coloured circle and two labels bound to the bound object's Item. Every
 * colour and the value converter are looked up by key through FindResource, which checks the
 * page's own resources first and then the application's. LoadDataTemplate depends on those keys
 * already being registered, or the lookups yield null.
 */
using Syncfusion.Maui.Charts;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class StackedLineChart : SampleView
    {
        private DataTemplate LoadDataTemplate()
        {
            // The factory lambda runs once for each view created from the template, so every
            // instance gets its own fresh controls and bindings rather than sharing one visual
            // tree.
            var viewDataTemplate = new DataTemplate(() =>
            {
                var finalPanel = new StackLayout()
                {
                };
                var templateLabel = new Label()
                {
                    FontAttributes = FontAttributes.Bold,
                    FontFamily = "Helvetica",
                    Margin = new Thickness(0, 2, 0, 2),
                    FontSize = 13,
                    Text = "UK",
                    HorizontalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalTextAlignment = TextAlignment.Center
                };
                // The same key is given for light and dark, so the heading keeps one colour across
                // themes and only changes if the resource itself changes.
                templateLabel.SetAppTheme(Label.TextColorProperty, FindResource("ContentBackground"), FindResource("ContentBackground"));
                finalPanel.Children.Add(templateLabel);

                var textSeparator = new BoxView()
                {
                    HeightRequest = 1,
                    WidthRequest = 87,
                };
                textSeparator.SetAppTheme(BoxView.ColorProperty, FindResource("ContentBackground"), FindResource("ContentBackground"));
                finalPanel.Children.Add(textSeparator);

                // The row is horizontal with no spacing, so the gaps between circle, name and
                // value come only from each child's Margin.
                var textList = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Fill,
                    Spacing = 0,
                    Padding = new Thickness(3),
                    Margin = new Thickness(0),
                    HorizontalOptions = LayoutOptions.Center
                };

                var draw = new Microsoft.Maui.Controls.Shapes.Ellipse()
                {
                    StrokeThickness = 2,
                    Margin = new Thickness(0, 1, 3, 0),
                    HeightRequest = 10,
                    WidthRequest = 10
                };
                draw.SetAppTheme(Microsoft.Maui.Controls.Shapes.Shape.StrokeProperty, FindResource("ContentBackground"), FindResource("ContentBackground"));
                // The circle's fill is the only element whose colour depends on the theme, drawn
                // from separate light and dark series keys.
                draw.SetAppTheme(Microsoft.Maui.Controls.Shapes.Shape.FillProperty, FindResource("series1Light"), FindResource("series1Dark"));

                textList.Children.Add(draw);
                var label1 = new Label()
                {
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    Margin = new Thickness(3, 0, 3, 0),
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.Start
                };
                label1.SetAppTheme(Label.TextColorProperty, FindResource("ContentBackground"), FindResource("ContentBackground"));
                // The "Name" parameter tells the shared converter which part of Item to produce;
                // if the resource is missing or not an IValueConverter, the cast gives null and
                // the binding uses Item unconverted.
                label1.SetBinding(Label.TextProperty, new Binding("Item", converter: FindResource("ValueConverter") as IValueConverter, converterParameter: "Name"));

                textList.Children.Add(label1);
                var label2 = new Label()
                {
                    FontFamily = "Helvetica",
                    FontSize = 12,
                    Margin = new Thickness(0, 0, 3, 0),
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalOptions = LayoutOptions.End
                };
                label2.SetAppTheme(Label.TextColorProperty, FindResource("ContentBackground"), FindResource("ContentBackground"));
                // The stringFormat wraps the converted value, so a result of 45 displays as " :
                // 45%".
                label2.SetBinding(Label.TextProperty, new Binding("Item", converter: FindResource("ValueConverter") as IValueConverter, converterParameter: "High", stringFormat: " :  {0}%"));

                textList.Children.Add(label2);

                finalPanel.Children.Add(textList);

                return finalPanel;
            });
            return viewDataTemplate;
        }

        /// <summary>
        /// Returns the value stored under the key, searching this view's resources before the
        /// application's, so a page-level entry overrides an application-wide one.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // Reusing value here is sound because a failed TryGetValue above leaves it free to be
            // overwritten.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            // A null result flows into SetAppTheme or the converter cast unchanged rather than
            // raising an error here.
            return null;
        }
    }
}
