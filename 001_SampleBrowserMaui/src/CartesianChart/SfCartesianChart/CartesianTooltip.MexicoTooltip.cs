/*
 * Builds the visual tree for a custom chart tooltip: a bold "Mexico" header, a thin divider, then
 * a row with a colored marker and two labels bound to the hovered data item. Colors come from
 * FindResource, which checks the page's resources before the application's. Both value labels
 * share one converter from the page's own Resources and choose the field through
 * ConverterParameter.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class CartesianTooltip : SampleView
    {
        private View CreateTooltipTemplate()
        {
            // Looked up once and reused for all text, the divider and the marker outline; passing
            // it as both the light and dark value keeps these colors the same in either theme.
            object? contentBackground = FindResource("ContentBackground");

            // Vertical stack: header, divider, then the value row, which is added last.
            StackLayout tooltipLayout = new StackLayout();

            Label label = new Label();
            label.Text = "Mexico";
            label.HorizontalTextAlignment = TextAlignment.Center;
            label.HorizontalOptions = LayoutOptions.Center;
            label.VerticalTextAlignment = TextAlignment.Center;
            label.SetAppTheme(Label.TextColorProperty, contentBackground, contentBackground);
            label.FontAttributes = FontAttributes.Bold;
            label.FontFamily = "Helvetica";
            label.Margin = new Thickness(0, 2, 0, 2);
            label.FontSize = 12;
            Grid.SetRow(label, 0);
            tooltipLayout.Children.Add(label);

            BoxView boxView = new BoxView();
            boxView.SetAppTheme(BoxView.ColorProperty, contentBackground, contentBackground);
            // A 1-high, 100-wide box drawn as a horizontal rule under the header.
            boxView.HeightRequest = 1;
            boxView.WidthRequest = 100;
            tooltipLayout.Children.Add(boxView);

            StackLayout toolTip = new StackLayout();
            toolTip.Orientation = StackOrientation.Horizontal;
            toolTip.VerticalOptions = LayoutOptions.Fill;
            toolTip.Spacing = 0;
            toolTip.Padding = new Thickness(3);
            toolTip.Margin = new Thickness(0);

            Ellipse ellipse = new Ellipse();
            // Shifts the rendered marker up one unit without changing its layout slot.
            ellipse.TranslationY = -1;
            ellipse.SetAppTheme(Shape.StrokeProperty, contentBackground, contentBackground);
            ellipse.StrokeThickness = 2;
            ellipse.HeightRequest = 10;
            ellipse.WidthRequest = 10;
            // The only themed value that differs between light and dark.
            ellipse.SetAppTheme(Shape.FillProperty, FindResource("series2Light"), FindResource("series2Dark"));
            ellipse.Margin = new Thickness(0, 3, 3, 0);
            toolTip.Children.Add(ellipse);

            Label lblValue1 = new Label();
            // The indexer is used rather than FindResource, so "ValueConverter" must exist in this
            // page's own Resources.
            lblValue1.SetBinding(Label.TextProperty, new Binding("Item") { Converter = ((IValueConverter)Resources["ValueConverter"]), ConverterParameter = "Value1"});
            lblValue1.VerticalTextAlignment = TextAlignment.Center;
            lblValue1.HorizontalOptions = LayoutOptions.Start;
            lblValue1.SetAppTheme(Label.TextColorProperty, contentBackground, contentBackground);
            lblValue1.FontFamily = "Helvetica";
            lblValue1.FontSize = 12;
            lblValue1.Margin = new Thickness(3, 0, 3, 0);
            toolTip.Children.Add(lblValue1);

            Label lblSize = new Label();
            // StringFormat applies to the converter's output, so a converted "12" shows as " :
            // 12M".
            lblSize.SetBinding(Label.TextProperty, new Binding("Item") { Converter = (IValueConverter)Resources["ValueConverter"], ConverterParameter = "Size", StringFormat = " :  {0}M" });
            lblSize.VerticalTextAlignment = TextAlignment.Center;
            lblSize.HorizontalOptions = LayoutOptions.End;
            lblSize.SetAppTheme(Label.TextColorProperty, contentBackground, contentBackground);
            lblSize.FontFamily = "Helvetica";
            lblSize.Margin = new Thickness(0, 0, 3, 0);
            lblSize.FontSize = 12;
            toolTip.Children.Add(lblSize);

            tooltipLayout.Children.Add(toolTip);

            return tooltipLayout;
        }

        /// <summary>
        /// Returns null when neither dictionary has the key, or when there is no current
        /// Application.
        /// </summary>
        private object? FindResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return value;

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;

            return null;
        }
    }
}
