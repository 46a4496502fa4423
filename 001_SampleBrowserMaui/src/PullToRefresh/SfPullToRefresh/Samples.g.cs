namespace SampleBrowser.Maui.PullToRefresh.SfPullToRefresh
{
    public partial class PullToRefreshView : SampleBrowser.Maui.Base.SampleView {
        private sealed partial class WindDetailsTemplate {
            internal object LoadDataTemplate() {
                var cardShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle();
                var topRow = new Microsoft.Maui.Controls.RowDefinition();
                var detailRow = new Microsoft.Maui.Controls.RowDefinition();
                var gapRow = new Microsoft.Maui.Controls.RowDefinition();
                var valuesRow = new Microsoft.Maui.Controls.RowDefinition();
                var bottomRow = new Microsoft.Maui.Controls.RowDefinition();
                var iconColumn = new Microsoft.Maui.Controls.ColumnDefinition();
                var textColumn = new Microsoft.Maui.Controls.ColumnDefinition();
                var airIcon = new Microsoft.Maui.Controls.Label() { StyleId = "airIcon" };
                var detailBinding = new Microsoft.Maui.Controls.Xaml.BindingExtension();
                var airQuality = new Microsoft.Maui.Controls.Label() { StyleId = "airQuality" };
                var valuesBinding = new Microsoft.Maui.Controls.Xaml.BindingExtension();
                var airQualityValue = new Microsoft.Maui.Controls.Label() { StyleId = "airQualityValue" };
                var grid = new Microsoft.Maui.Controls.Grid();
                var card = new Microsoft.Maui.Controls.Border();
                var nameScope = new Microsoft.Maui.Controls.Internals.NameScope();
                Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(card, nameScope);
                ((Microsoft.Maui.Controls.Internals.INameScope)nameScope).RegisterName("airIcon", airIcon);
                ((Microsoft.Maui.Controls.Internals.INameScope)nameScope).RegisterName("airQuality", airQuality);
                ((Microsoft.Maui.Controls.Internals.INameScope)nameScope).RegisterName("airQualityValue", airQualityValue);
                card.Padding = new Microsoft.Maui.Thickness(12, 0, 12, 0);
                card.SetValue(Microsoft.Maui.Controls.Grid.ColumnProperty, 0);
                card.BackgroundColor = new Microsoft.Maui.Graphics.Color(1f, 1f, 1f, 0.23137255f);
                cardShape.CornerRadius = new Microsoft.Maui.CornerRadius(8);
                card.StrokeShape = cardShape;
                grid.ColumnSpacing = 8;
                topRow.Height = new Microsoft.Maui.GridLength(7);
                grid.RowDefinitions.Add(topRow);
                detailRow.Height = new Microsoft.Maui.GridLength(16);
                grid.RowDefinitions.Add(detailRow);
                gapRow.Height = new Microsoft.Maui.GridLength(2);
                grid.RowDefinitions.Add(gapRow);
                valuesRow.Height = new Microsoft.Maui.GridLength(16);
                grid.RowDefinitions.Add(valuesRow);
                bottomRow.Height = new Microsoft.Maui.GridLength(11);
                grid.RowDefinitions.Add(bottomRow);
                iconColumn.Width = new Microsoft.Maui.GridLength(24);
                grid.ColumnDefinitions.Add(iconColumn);
                textColumn.Width = new Microsoft.Maui.GridLength(57);
                grid.ColumnDefinitions.Add(textColumn);
                airIcon.Text = "\uE78F";
                airIcon.TextColor = new Microsoft.Maui.Graphics.Color(0.10980392f, 0.105882354f, 0.12156863f, 1f);
                airIcon.FontSize = 24;
                airIcon.FontFamily = "MauiSampleFontIcon";
                airIcon.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                Microsoft.Maui.Controls.Grid.SetRowSpan(airIcon, 5);
                airIcon.SetValue(Microsoft.Maui.Controls.Grid.ColumnProperty, 0);
                grid.Children.Add(airIcon);
                detailBinding.Path = "Detail";
                detailBinding.TypedBinding = new Microsoft.Maui.Controls.Internals.TypedBinding<SampleBrowser.Maui.PullToRefresh.WindDetails, string>(
                    windDetails => (windDetails.Detail, true),
                    (windDetails, value) => windDetails.Detail = value,
                    new[] { new System.Tuple<System.Func<SampleBrowser.Maui.PullToRefresh.WindDetails, object>, string>(windDetails => windDetails, "Detail") });
                detailBinding.TypedBinding.Mode = detailBinding.Mode;
                detailBinding.TypedBinding.Converter = detailBinding.Converter;
                detailBinding.TypedBinding.ConverterParameter = detailBinding.ConverterParameter;
                detailBinding.TypedBinding.StringFormat = detailBinding.StringFormat;
                detailBinding.TypedBinding.Source = detailBinding.Source;
                detailBinding.TypedBinding.FallbackValue = detailBinding.FallbackValue;
                detailBinding.TypedBinding.TargetNullValue = detailBinding.TargetNullValue;
                airQuality.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, detailBinding.TypedBinding);
                airQuality.SetValue(Microsoft.Maui.Controls.Label.FontSizeProperty, 12d);
                airQuality.FontFamily = "Roboto-Regular";
                airQuality.FontAttributes = Microsoft.Maui.Controls.FontAttributes.Bold;
                airQuality.TextColor = new Microsoft.Maui.Graphics.Color(0f, 0f, 0f, 0.7019608f);
                Microsoft.Maui.Controls.Grid.SetRow(airQuality, 1);
                airQuality.SetValue(Microsoft.Maui.Controls.Grid.ColumnProperty, 1);
                grid.Children.Add(airQuality);
                valuesBinding.Path = "Values";
                valuesBinding.TypedBinding = new Microsoft.Maui.Controls.Internals.TypedBinding<SampleBrowser.Maui.PullToRefresh.WindDetails, string>(
                    windDetails => (windDetails.Values, true),
                    (windDetails, value) => windDetails.Values = value,
                    new[] { new System.Tuple<System.Func<SampleBrowser.Maui.PullToRefresh.WindDetails, object>, string>(windDetails => windDetails, "Values") });
                valuesBinding.TypedBinding.Mode = valuesBinding.Mode;
                valuesBinding.TypedBinding.Converter = valuesBinding.Converter;
                valuesBinding.TypedBinding.ConverterParameter = valuesBinding.ConverterParameter;
                valuesBinding.TypedBinding.StringFormat = valuesBinding.StringFormat;
                valuesBinding.TypedBinding.Source = valuesBinding.Source;
                valuesBinding.TypedBinding.FallbackValue = valuesBinding.FallbackValue;
                valuesBinding.TypedBinding.TargetNullValue = valuesBinding.TargetNullValue;
                airQualityValue.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, valuesBinding.TypedBinding);
                airQualityValue.SetValue(Microsoft.Maui.Controls.Label.FontSizeProperty, 14d);
                airQualityValue.FontAttributes = Microsoft.Maui.Controls.FontAttributes.Bold;
                airQualityValue.FontFamily = "Roboto-Medium";
                airQualityValue.TextColor = new Microsoft.Maui.Graphics.Color(0f, 0f, 0f, 0.8f);
                Microsoft.Maui.Controls.Grid.SetRow(airQualityValue, 3);
                airQualityValue.SetValue(Microsoft.Maui.Controls.Grid.ColumnProperty, 1);
                grid.Children.Add(airQualityValue);
                card.SetValue(Microsoft.Maui.Controls.Border.ContentProperty, grid);
                return card;
            }
        }
    }
}
