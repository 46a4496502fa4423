/*
 * Builds in code a tooltip labeled Peru for a 100% stacked area chart sample page. The template
 * factory gives the chart a DataTemplate, and each time that template is used it runs the view
 * builder. The builder stacks a bold title, a divider, and a row with a colored marker and two
 * labels bound to the data item. Colors and the value converter come from resources looked up on
 * the page first, then on the application.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Core;

using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class StackedArea100Chart : SampleView
{
    private DataTemplate CreatePeruTooltipTemplate()
    {
        // Passing the method rather than a built view gives each tooltip instance its own fresh
        // view tree, since one view cannot sit in two parents.
        return new DataTemplate(CreatePeruTooltip);
    }

    private View CreatePeruTooltip()
    {
        var tooltip = new StackLayout();

        var title = new Label
        {
            Text = "Peru",
            HorizontalTextAlignment = TextAlignment.Center,
            HorizontalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center,
            FontAttributes = FontAttributes.Bold,
            FontFamily = "Helvetica",
            Margin = new Thickness(0, 2, 0, 2),
            FontSize = 12.5
        };
        title.SetValue(Label.TextColorProperty, FindResource("ContentBackground"));
        tooltip.Children.Add(title);

        var divider = new BoxView
        {
            HeightRequest = 1,
            WidthRequest = 75
        };
        divider.SetValue(BoxView.ColorProperty, FindResource("ContentBackground"));
        tooltip.Children.Add(divider);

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
        marker.SetValue(Shape.StrokeProperty, FindResource("ContentBackground"));
        // SetAppTheme applies series1Light or series1Dark to the fill and switches it when the app
        // theme changes.
        marker.SetAppTheme(Shape.FillProperty, FindResource("series1Light"), FindResource("series1Dark"));
        row.Children.Add(marker);

        // The as cast yields null when the resource is missing or is not an IValueConverter, and
        // both labels then bind without conversion.
        var converter = FindResource("ValueConverter") as IValueConverter;

        var yearLabel = new Label
        {
            VerticalTextAlignment = TextAlignment.Center,
            HorizontalOptions = LayoutOptions.Start,
            FontFamily = "Helvetica",
            FontSize = 12,
            Margin = new Thickness(3, 0, 3, 0)
        };
        // Both labels bind the whole Item and let the converter pick the field through its
        // parameter: "Year" here, "Peru" below.
        yearLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: converter, converterParameter: "Year"));
        yearLabel.SetValue(Label.TextColorProperty, FindResource("ContentBackground"));
        row.Children.Add(yearLabel);

        var valueLabel = new Label
        {
            VerticalTextAlignment = TextAlignment.Center,
            HorizontalOptions = LayoutOptions.End,
            FontFamily = "Helvetica",
            Margin = new Thickness(0, 0, 3, 0),
            FontSize = 12
        };
        // The format wraps the converted value, so a converted 45 shows as " :  45" after the
        // year.
        valueLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: converter, converterParameter: "Peru", stringFormat: " :  {0}"));
        valueLabel.SetValue(Label.TextColorProperty, FindResource("ContentBackground"));
        row.Children.Add(valueLabel);

        tooltip.Children.Add(row);
        return tooltip;
    }

    private object FindResource(string key)
    {
        // Page resources take precedence over application resources with the same key.
        if (Resources != null && Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        object appValue = null;
        // The null-conditional calls leave appValue null when there is no current application, no
        // application resources, or no matching key, so callers get null rather than an exception.
        Application.Current?.Resources?.TryGetValue(key, out appValue);
        return appValue;
    }
}
