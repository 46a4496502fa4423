using System.Globalization;
using Syncfusion.Maui.DataGrid;

namespace SampleBrowser.Maui.DataGrid
{
    /// <summary>
    /// Colours a quarter's sales cell in the conditional styling sample: low sales red, high sales
    /// green, the rest left plain.
    /// </summary>
    public class ConditionalStylingConverter : IValueConverter
    {
        /// <summary>Sales below this are low.</summary>
        private const double Low = 1500;

        /// <summary>Sales at or above this are high.</summary>
        private const double High = 3500;

        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var sales = System.Convert.ToDouble(value, culture);
            return new SolidColorBrush(sales < Low ? Color.FromArgb("#FFF9DEDC") : sales >= High ? Color.FromArgb("#FFC4EED0") : Colors.Transparent);
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>
    /// Colours a cell of the unbound views sample's total column by the row's total: green from
    /// 10,000 on, otherwise the column's tint for the app's theme.
    /// </summary>
    public class UnboundViewsConverter : IValueConverter
    {
        /// <summary>Totals at or above this are high.</summary>
        private const double High = 10000;

        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DataGridCell { BindingContext: SalesByDate sales } && sales.QS1 + sales.QS2 + sales.QS3 >= High)
            {
                return new SolidColorBrush(Color.FromArgb("#FFC4EED0"));
            }

            return new SolidColorBrush(Application.Current?.RequestedTheme == AppTheme.Dark ? Color.FromArgb("#252A2D") : Color.FromArgb("#F7F2FB"));
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
