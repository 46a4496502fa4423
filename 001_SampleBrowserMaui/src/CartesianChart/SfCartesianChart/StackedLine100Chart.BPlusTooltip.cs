using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart;

public partial class StackedLine100Chart : SampleView
{    
#if !SyncfusionProAssembly
    /// <summary>
    /// Initializes a new instance of the <see cref="StackedLine100Chart"/> class.
    /// </summary>
    public StackedLine100Chart()
	{
		InitializeComponent();
        #if APPLE
        stackedLineChart.TooltipOffset = -5;
        #endif
    }
#endif

    /// <summary>
    /// Creates the tooltip template that shows a series marker, the series name and its percentage value.
    /// </summary>
    private DataTemplate CreateTooltipTemplate()
    {
        return new DataTemplate(() =>
        {
            var layout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            var marker = new Rectangle
            {
                HeightRequest = 35,
                WidthRequest = 8
            };
            marker.SetAppTheme(Shape.FillProperty, GetResource("series3Dark"), GetResource("series3Dark"));
            layout.Children.Add(marker);

            var textLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical
            };

            var nameLabel = new Label
            {
                FontSize = 13,
                Padding = new Thickness(5, 0, 0, 0)
            };
            nameLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: GetResource("ValueConverter") as IValueConverter, converterParameter: "Name"));
            nameLabel.SetValue(Label.TextColorProperty, GetResource("ContentBackground"));
            textLayout.Children.Add(nameLabel);

            var valueLabel = new Label
            {
                FontSize = 12,
                Padding = new Thickness(5, 0, 0, 0),
                Margin = new Thickness(0, 0, 3, 0)
            };

            var formattedText = new FormattedString();

            var prefixSpan = new Span
            {
                Text = "B+",
                FontAttributes = FontAttributes.Bold
            };
            prefixSpan.SetValue(Span.TextColorProperty, GetResource("ContentBackground"));
            formattedText.Spans.Add(prefixSpan);

            var valueSpan = new Span();
            valueSpan.SetBinding(Span.TextProperty, new Binding("Item", converter: GetResource("ValueConverter") as IValueConverter, converterParameter: "Value", stringFormat: " : {0}%"));
            valueSpan.SetValue(Span.TextColorProperty, GetResource("ContentBackground"));
            formattedText.Spans.Add(valueSpan);

            valueLabel.FormattedText = formattedText;
            textLayout.Children.Add(valueLabel);

            layout.Children.Add(textLayout);
            return layout;
        });
    }

    private object? GetResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
        {
            return appValue;
        }

        return null;
    }
}
