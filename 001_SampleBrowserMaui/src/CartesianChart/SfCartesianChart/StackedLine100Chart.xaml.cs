/*
 * Builds a sample page whose layout comes from XAML, plus a code-built tooltip template for the
 * first series. The template pulls its colours and value converter through FindResource, which
 * checks the page's resources before the application's.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public partial class StackedLine100Chart : SampleView
    {
        public StackedLine100Chart() 
        {
            // Loads the XAML and fills this page's Resources, which FindResource reads first, so
            // resource lookups depend on this call having run.
            this.InitializeComponent(); 
        }

        private DataTemplate CreateSeries1TooltipTemplate()
        {
            // The factory runs each time a tooltip is shown, so every tooltip gets its own fresh
            // views.
            return new DataTemplate(() =>
            {
                var outerLayout = new StackLayout { Orientation = StackOrientation.Horizontal };

                var colorBar = new Rectangle { HeightRequest = 35, WidthRequest = 8 };
                // Picks the light or dark fill according to the current app theme.
                colorBar.SetAppTheme<object>(Shape.FillProperty, this.FindResource("series1Light"), this.FindResource("series1Dark"));
                outerLayout.Children.Add(colorBar);

                var innerLayout = new StackLayout { Orientation = StackOrientation.Vertical };

                var nameLabel = new Label { FontSize = 13, Padding = new Thickness(5, 0, 0, 0) };
                // Binds to the data point's Item and lets the converter extract the part requested
                // by the "Name" parameter; a missing resource casts to null, so no converter is
                // applied.
                nameLabel.SetBinding(Label.TextProperty, new Binding("Item", converter: (IValueConverter)this.FindResource("ValueConverter"), converterParameter: "Name"));
                var nameColor = this.FindResource("ContentBackground");
                // Passing the same value for both themes keeps the text colour fixed whatever the
                // theme.
                nameLabel.SetAppTheme<object>(Label.TextColorProperty, nameColor, nameColor);
                innerLayout.Children.Add(nameLabel);

                var valueLabel = new Label
                {
                    FontSize = 12,
                    Padding = new Thickness(5, 0, 0, 0),
                    Margin = new Thickness(0, 0, 3, 0)
                };

                var formattedText = new FormattedString();

                var prefixSpan = new Span { Text = "O+", FontAttributes = FontAttributes.Bold };
                var prefixColor = this.FindResource("ContentBackground");
                prefixSpan.SetAppTheme<object>(Span.TextColorProperty, prefixColor, prefixColor);
                formattedText.Spans.Add(prefixSpan);

                var valueSpan = new Span();
                // The format appends a percent, so a converted High value of 40 renders as " :
                // 40%" after the bold "O+".
                valueSpan.SetBinding(Span.TextProperty, new Binding("Item", converter: (IValueConverter)this.FindResource("ValueConverter"), converterParameter: "High", stringFormat: " : {0}%"));
                var valueColor = this.FindResource("ContentBackground");
                valueSpan.SetAppTheme<object>(Span.TextColorProperty, valueColor, valueColor);
                formattedText.Spans.Add(valueSpan);

                valueLabel.FormattedText = formattedText;
                innerLayout.Children.Add(valueLabel);

                outerLayout.Children.Add(innerLayout);
                return outerLayout;
            });
        }

        /// <summary>
        /// A page-level key shadows an application-level one; null comes back when neither defines
        /// the key.
        /// </summary>
        private object FindResource(string key)
        {
            if (this.Resources.TryGetValue(key, out var value))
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
