using System.Collections.ObjectModel;
using System.Globalization;
using SampleBrowser.Maui.ListView.SfListView;

namespace SampleBrowser.Maui.PullToRefresh
{
    /// <summary>
    /// Gives the weather list its days: a week from today.
    /// </summary>
    public class ItemSourceModel : NotificationObject
    {
        // Glyphs of the sample font that the day cards show in turn.
        private static readonly string[] WeatherIcons = ["\uE78A", "\uE78B", "\uE78C", "\uE78D"];

        /// <summary>
        /// Initializes a new instance of the <see cref="ItemSourceModel"/> class.
        /// </summary>
        public ItemSourceModel()
        {
            for (var day = 0; day < 7; day++)
            {
                this.AddDay();
            }
        }

        /// <summary>Gets the weather of the days shown.</summary>
        public ObservableCollection<WeatherData> WeatherDetails { get; } = new ObservableCollection<WeatherData>();

        /// <summary>
        /// Adds the weather of the day after the last one shown.
        /// </summary>
        protected void AddDay()
        {
            var count = this.WeatherDetails.Count;
            this.WeatherDetails.Add(new WeatherData { Date = DateTime.Today.AddDays(count), WeatherIcon = WeatherIcons[count % WeatherIcons.Length] });
        }
    }

    /// <summary>
    /// The weather list of the pull-to-refresh sample: a pull adds the next day's weather.
    /// </summary>
    public class PullToRefreshViewModel : ItemSourceModel
    {
        private bool isRefreshing;

        /// <summary>
        /// Gets or sets a value indicating whether a refresh runs; a pull sets it, and the refresh
        /// adds the next day and then ends.
        /// </summary>
        public bool IsRefreshing
        {
            get => this.isRefreshing;
            set
            {
                this.SetProperty(ref this.isRefreshing, value);
                if (value)
                {
                    this.AddDay();
                    this.IsRefreshing = false;
                }
            }
        }
    }

    /// <summary>
    /// The weather of one day.
    /// </summary>
    public class WeatherData
    {
        /// <summary>Gets or sets the day.</summary>
        public DateTime Date { get; set; }

        /// <summary>Gets or sets the glyph of the day's weather.</summary>
        public string? WeatherIcon { get; set; }
    }

    /// <summary>
    /// One detail of the wind, such as its speed, with its value.
    /// </summary>
    public class WindDetails
    {
        /// <summary>Gets or sets the detail's name.</summary>
        public string? Detail { get; set; }

        /// <summary>Gets or sets the detail's value.</summary>
        public string? Values { get; set; }
    }

    /// <summary>
    /// Names a day card's day: Today, or the weekday and date.
    /// </summary>
    public class DateStringConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            var date = (DateTime)value!;
            return date.Date == DateTime.Today ? "Today" : date.ToString("ddd, MMM d", culture);
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
