namespace SampleBrowser.Maui.PullToRefresh.SfPullToRefresh
{
    public partial class PullToRefreshView : SampleBrowser.Maui.Base.SampleView {
        private sealed partial class ez {
            internal object LoadDataTemplate() {
                var _0 = new Microsoft.Maui.Controls.Shapes.RoundRectangle();
                var _1 = new Microsoft.Maui.Controls.RowDefinition();
                var _2 = new Microsoft.Maui.Controls.RowDefinition();
                var _3 = new Microsoft.Maui.Controls.RowDefinition();
                var _4 = new Microsoft.Maui.Controls.RowDefinition();
                var _5 = new Microsoft.Maui.Controls.RowDefinition();
                var _6 = new Microsoft.Maui.Controls.ColumnDefinition();
                var _7 = new Microsoft.Maui.Controls.ColumnDefinition();
                var _8 = new Microsoft.Maui.Controls.Label() { StyleId = "airIcon" };
                var _9 = new Microsoft.Maui.Controls.Xaml.BindingExtension();
                var _10 = new Microsoft.Maui.Controls.Label() { StyleId = "airQuality" };
                var _11 = new Microsoft.Maui.Controls.Xaml.BindingExtension();
                var _12 = new Microsoft.Maui.Controls.Label() { StyleId = "airQualityValue" };
                var _13 = new Microsoft.Maui.Controls.Grid();
                var _14 = new Microsoft.Maui.Controls.Border();
                var _15 = new Microsoft.Maui.Controls.Internals.NameScope();
                Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(_14, _15);
                ((Microsoft.Maui.Controls.Internals.INameScope)_15).RegisterName("airIcon", _8);
                ((Microsoft.Maui.Controls.Internals.INameScope)_15).RegisterName("airQuality", _10);
                ((Microsoft.Maui.Controls.Internals.INameScope)_15).RegisterName("airQualityValue", _12);
                _14.Padding = new Microsoft.Maui.Thickness(12, 0, 12, 0);
                _14.SetValue(Microsoft.Maui.Controls.Grid.ColumnProperty, 0);
                _14.BackgroundColor = new Microsoft.Maui.Graphics.Color(1f, 1f, 1f, 0.23137255f);
                _0.CornerRadius = new Microsoft.Maui.CornerRadius(8);
                _14.StrokeShape = _0;
                _13.ColumnSpacing = 8;
                _1.Height = new Microsoft.Maui.GridLength(7);
                _13.RowDefinitions.Add(_1);
                _2.Height = new Microsoft.Maui.GridLength(16);
                _13.RowDefinitions.Add(_2);
                _3.Height = new Microsoft.Maui.GridLength(2);
                _13.RowDefinitions.Add(_3);
                _4.Height = new Microsoft.Maui.GridLength(16);
                _13.RowDefinitions.Add(_4);
                _5.Height = new Microsoft.Maui.GridLength(11);
                _13.RowDefinitions.Add(_5);
                _6.Width = new Microsoft.Maui.GridLength(24);
                _13.ColumnDefinitions.Add(_6);
                _7.Width = new Microsoft.Maui.GridLength(57);
                _13.ColumnDefinitions.Add(_7);
                _8.Text = (string)"\uE78F";
                _8.TextColor = new Microsoft.Maui.Graphics.Color(0.10980392f, 0.105882354f, 0.12156863f, 1f);
                _8.FontSize = 24;
                _8.FontFamily = (string)"MauiSampleFontIcon";
                _8.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center;
                Microsoft.Maui.Controls.Grid.SetRowSpan(_8, 5);
                _8.SetValue(Microsoft.Maui.Controls.Grid.ColumnProperty, 0);
                _13.Children.Add(_8);
                _9.Path = (string)"Detail";
                _9.TypedBinding = new Microsoft.Maui.Controls.Internals.TypedBinding<SampleBrowser.Maui.PullToRefresh.WindDetails, string>(
                    windDetails => (windDetails.Detail, true),
                    (windDetails, value) => windDetails.Detail = value,
                    new[] { new System.Tuple<System.Func<SampleBrowser.Maui.PullToRefresh.WindDetails, object>, string>(windDetails => windDetails, "Detail") });
                _9.TypedBinding.Mode = _9.Mode;
                _9.TypedBinding.Converter = _9.Converter;
                _9.TypedBinding.ConverterParameter = _9.ConverterParameter;
                _9.TypedBinding.StringFormat = _9.StringFormat;
                _9.TypedBinding.Source = _9.Source;
                _9.TypedBinding.FallbackValue = _9.FallbackValue;
                _9.TypedBinding.TargetNullValue = _9.TargetNullValue;
                _10.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, _9.TypedBinding);
                _10.SetValue(Microsoft.Maui.Controls.Label.FontSizeProperty, 12d);
                _10.FontFamily = (string)"Roboto-Regular";
                _10.FontAttributes = Microsoft.Maui.Controls.FontAttributes.Bold;
                _10.TextColor = new Microsoft.Maui.Graphics.Color(0f, 0f, 0f, 0.7019608f);
                Microsoft.Maui.Controls.Grid.SetRow(_10, 1);
                _10.SetValue(Microsoft.Maui.Controls.Grid.ColumnProperty, 1);
                _13.Children.Add(_10);
                _11.Path = (string)"Values";
                _11.TypedBinding = new Microsoft.Maui.Controls.Internals.TypedBinding<SampleBrowser.Maui.PullToRefresh.WindDetails, string>(
                    windDetails => (windDetails.Values, true),
                    (windDetails, value) => windDetails.Values = value,
                    new[] { new System.Tuple<System.Func<SampleBrowser.Maui.PullToRefresh.WindDetails, object>, string>(windDetails => windDetails, "Values") });
                _11.TypedBinding.Mode = _11.Mode;
                _11.TypedBinding.Converter = _11.Converter;
                _11.TypedBinding.ConverterParameter = _11.ConverterParameter;
                _11.TypedBinding.StringFormat = _11.StringFormat;
                _11.TypedBinding.Source = _11.Source;
                _11.TypedBinding.FallbackValue = _11.FallbackValue;
                _11.TypedBinding.TargetNullValue = _11.TargetNullValue;
                _12.SetBinding(Microsoft.Maui.Controls.Label.TextProperty, _11.TypedBinding);
                _12.SetValue(Microsoft.Maui.Controls.Label.FontSizeProperty, 14d);
                _12.FontAttributes = Microsoft.Maui.Controls.FontAttributes.Bold;
                _12.FontFamily = (string)"Roboto-Medium";
                _12.TextColor = new Microsoft.Maui.Graphics.Color(0f, 0f, 0f, 0.8f);
                Microsoft.Maui.Controls.Grid.SetRow(_12, 3);
                _12.SetValue(Microsoft.Maui.Controls.Grid.ColumnProperty, 1);
                _13.Children.Add(_12);
                _14.SetValue(Microsoft.Maui.Controls.Border.ContentProperty, _13);
                return _14;
            }
        }
    }
}
