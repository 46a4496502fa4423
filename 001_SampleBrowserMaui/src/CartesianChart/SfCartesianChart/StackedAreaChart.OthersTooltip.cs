/*
 * Builds in code the tooltip view for the "Others" series of the stacked area chart. The view is a
 * bold header, a thin divider, and a row holding a filled circle marker and two labels bound to
 * the tooltip's Item. Every color and the value converter are looked up by key through
 * FindResource. FindResource checks the objects in parentValues first and then the application
 * resources. LoadDataTemplate returns the finished layout typed as object.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class StackedAreaChart : SampleView
    {
        private sealed partial class OthersTooltipTemplate
        {
            /// <summary>
            /// Each call creates a new view tree. The outer vertical StackLayout shows its children
            /// in insertion order: header, then divider, then the value row.
            /// </summary>
            internal object LoadDataTemplate()
            {
                StackLayout componentInfoList = new StackLayout();

                Label label = new Label();
                label.SetValue(Label.TextProperty, "Others");
                label.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
                label.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                label.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
                object headerTextColor = FindResource("ContentBackground");
                // The same resource is passed for both light and dark themes, so the header color
                // does not follow the theme. If no resource has the key, FindResource returns
                // null, and that null is what gets passed here.
                label.SetAppTheme<object>(Label.TextColorProperty, headerTextColor, headerTextColor);
                label.SetValue(Label.FontAttributesProperty, FontAttributes.Bold);
                label.SetValue(Label.FontFamilyProperty, "Helvetica");
                label.SetValue(View.MarginProperty, new Thickness(0, 2, 0, 2));
                label.SetValue(Label.FontSizeProperty, 12.5);
                componentInfoList.Children.Add(label);

                BoxView divider = new BoxView();
                object dividerColor = FindResource("ContentBackground");
                divider.SetAppTheme<object>(BoxView.ColorProperty, dividerColor, dividerColor);
                divider.SetValue(VisualElement.HeightRequestProperty, 1.0);
                // Draws a horizontal rule 1 unit tall and 90 units wide under the header.
                divider.SetValue(VisualElement.WidthRequestProperty, 90.0);
                componentInfoList.Children.Add(divider);

                StackLayout row = new StackLayout();
                row.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
                row.SetValue(View.VerticalOptionsProperty, LayoutOptions.Fill);
                row.SetValue(StackBase.SpacingProperty, 0.0);
                row.SetValue(Microsoft.Maui.Controls.Layout.PaddingProperty, new Thickness(3));
                row.SetValue(View.MarginProperty, new Thickness(0));
                row.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);

                Ellipse legendIcon = new Ellipse();
                object strokeColor = FindResource("ContentBackground");
                legendIcon.SetAppTheme<object>(Shape.StrokeProperty, strokeColor, strokeColor);
                legendIcon.SetValue(Shape.StrokeThicknessProperty, 2.0);
                legendIcon.SetValue(VisualElement.HeightRequestProperty, 10.0);
                legendIcon.SetValue(VisualElement.WidthRequestProperty, 10.0);
                // Unlike the stroke, the fill takes different resources for the light and dark
                // themes. This keeps the marker matching the series color in each theme.
                legendIcon.SetAppTheme<object>(Shape.FillProperty, FindResource("series4Light"), FindResource("series4Dark"));
                legendIcon.SetValue(View.MarginProperty, new Thickness(0, 1, 3, 0));
                row.Children.Add(legendIcon);

                Label yearLabel = new Label();
                // The label shows the bound Item after it passes through the shared converter with
                // parameter "Year". If the lookup returns null, the cast gives a null converter. A
                // resource of another type makes the cast throw InvalidCastException.
                yearLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: (IValueConverter)FindResource("ValueConverter"), converterParameter: "Year"));
                yearLabel.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
                yearLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                object yearTextColor = FindResource("ContentBackground");
                yearLabel.SetAppTheme<object>(Label.TextColorProperty, yearTextColor, yearTextColor);
                yearLabel.SetValue(Label.FontFamilyProperty, "Helvetica");
                yearLabel.SetValue(Label.FontSizeProperty, 12.0);
                yearLabel.SetValue(View.MarginProperty, new Thickness(3, 0, 3, 0));
                row.Children.Add(yearLabel);

                Label valueLabel = new Label();
                // The same converter with parameter "Others" supplies the value. The format string
                // then prefixes it, so a converted "42" displays as " :  42".
                valueLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: (IValueConverter)FindResource("ValueConverter"), converterParameter: "Others", stringFormat: " :  {0}"));
                valueLabel.SetValue(Label.VerticalTextAlignmentProperty, TextAlignment.Center);
                valueLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
                object valueTextColor = FindResource("ContentBackground");
                valueLabel.SetAppTheme<object>(Label.TextColorProperty, valueTextColor, valueTextColor);
                valueLabel.SetValue(Label.FontFamilyProperty, "Helvetica");
                valueLabel.SetValue(View.MarginProperty, new Thickness(0, 0, 3, 0));
                valueLabel.SetValue(Label.FontSizeProperty, 12.0);
                row.Children.Add(valueLabel);

                componentInfoList.Children.Add(row);
                return componentInfoList;
            }

            /// <summary>
            /// Returns the first match in parentValues order, so an earlier parent's resource hides
            /// a later one with the same key. Entries that are not VisualElements, or whose
            /// Resources is null, are skipped.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (object parent in parentValues)
                    {
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object value))
                        {
                            return value;
                        }
                    }
                }

                // Application resources are used only when no parent supplied the key. They are
                // also skipped when Application.Current is null.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                {
                    return appValue;
                }

                // Callers receive null for an unknown key. LoadDataTemplate then passes that null
                // on as a color or converter.
                return null;
            }
        }
    }
}
