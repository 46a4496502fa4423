/*
 * Builds, in code, the tooltip view for the A+ series of the stacked line chart. A thin bar in the
 * series color sits beside a vertical stack holding the point's name and a bold "A+" followed by
 * its value. Both texts come from bindings on the tooltip's Item, passed through a shared
 * converter.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class StackedLine100Chart : SampleView
    {
        private sealed partial class APlusTooltipTemplate
        {
            /// <summary>
            /// Each call builds a new view tree, so tooltips do not share controls.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var seriesColor = (Color)Application.Current.Resources["series2Dark"];
                var textColor = (Color)Application.Current.Resources["ContentBackground"];
                // These three lookups expect the application resources to define these keys with a
                // Color, a Color and an IValueConverter.
                var converter = (IValueConverter)Application.Current.Resources["ValueConverter"];

                var rectangle = new Microsoft.Maui.Controls.Shapes.Rectangle
                {
                    HeightRequest = 35,
                    WidthRequest = 8
                };
                // The same brush is given for light and dark themes, so the bar keeps one color in
                // both.
                rectangle.SetAppTheme<Brush>(Shape.FillProperty, new SolidColorBrush(seriesColor), new SolidColorBrush(seriesColor));

                var nameLabel = new Microsoft.Maui.Controls.Label
                {
                    FontSize = 13,
                    Padding = new Thickness(5, 0, 0, 0)
                };
                // Binds to Item through the converter, which gets "Name" as its parameter.
                nameLabel.SetBinding(Label.TextProperty, new Binding("Item", BindingMode.Default, converter, "Name"));
                nameLabel.SetAppThemeColor(Label.TextColorProperty, textColor, textColor);

                var gradeSpan = new Span
                {
                    Text = "A+",
                    FontAttributes = FontAttributes.Bold
                };
                gradeSpan.SetAppThemeColor(Span.TextColorProperty, textColor, textColor);

                var valueSpan = new Span();
                // The converter gets "Low" and its result fills the format, so 40 shows as " :
                // 40%" and the line reads "A+ : 40%".
                valueSpan.SetBinding(Span.TextProperty, new Binding("Item", BindingMode.Default, converter, "Low", " : {0}%"));
                valueSpan.SetAppThemeColor(Span.TextColorProperty, textColor, textColor);

                // Stacks the name above the grade line, with a smaller font for the grade.
                var align = new Microsoft.Maui.Controls.StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Children =
                    {
                        nameLabel,
                        new Label
                        {
                            FontSize = 12,
                            Padding = new Thickness(5, 0, 0, 0),
                            Margin = new Thickness(0, 0, 3, 0),
                            FormattedText = new FormattedString
                            {
                                Spans =
                                {
                                    gradeSpan,
                                    valueSpan
                                }
                            }
                        }
                    }
                };

                // Places the colored bar to the left of the text column.
                return new Microsoft.Maui.Controls.StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children =
                    {
                        rectangle,
                        align
                    }
                };
            }
        }
    }
}
