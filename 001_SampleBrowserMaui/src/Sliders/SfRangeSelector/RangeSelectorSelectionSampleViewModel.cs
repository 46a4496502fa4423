using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.Sliders.SfRangeSelector
{
    /// <summary>
    /// Backing data for the selection sample: the data used on each day of April 2019, the
    /// selected days, bound two-way with the selector, the column colours that mark them, and the
    /// total data they used.
    /// </summary>
    public class RangeSelectorSelectionSampleViewModel : INotifyPropertyChanged
    {
        // The selector's active and inactive track colours: selected days' columns take the first.
        private static readonly Brush SelectedBrush = new SolidColorBrush(Color.FromArgb("#614570"));
        private static readonly Brush OtherBrush = new SolidColorBrush(Color.FromArgb("#d6abed"));

        private DateTime rangeStart = new DateTime(2019, 4, 8);
        private DateTime rangeEnd = new DateTime(2019, 4, 22);

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeSelectorSelectionSampleViewModel"/> class.
        /// </summary>
        public RangeSelectorSelectionSampleViewModel()
        {
            double[] usage =
            {
                1.2, 0.8, 1.5, 2.1, 1.7, 3.2, 2.9, 1.1, 0.9, 1.4, 1.8, 2.2, 3.5, 3.1, 1.3,
                1.0, 1.6, 1.9, 2.4, 3.8, 3.3, 1.2, 1.1, 1.5, 2.0, 2.6, 4.1, 3.6, 1.4, 1.7,
            };
            this.Items = new ObservableCollection<DailyDataUsage>(usage.Select((value, index) => new DailyDataUsage(new DateTime(2019, 4, 1).AddDays(index), value)));
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets the data used on each day of April 2019.
        /// </summary>
        public ObservableCollection<DailyDataUsage> Items { get; }

        /// <summary>
        /// Gets or sets the first selected day.
        /// </summary>
        public DateTime RangeStart
        {
            get => this.rangeStart;
            set => this.SetRange(ref this.rangeStart, value);
        }

        /// <summary>
        /// Gets or sets the end of the selection: the day after the last selected day.
        /// </summary>
        public DateTime RangeEnd
        {
            get => this.rangeEnd;
            set => this.SetRange(ref this.rangeEnd, value);
        }

        /// <summary>
        /// Gets each day's column colour: dark for a selected day, light for the others.
        /// </summary>
        public List<Brush> Brushes => this.Items.Select(item => this.IsSelected(item) ? SelectedBrush : OtherBrush).ToList();

        /// <summary>
        /// Gets the gigabytes used on the selected days.
        /// </summary>
        public double TotalDataUsage => this.Items.Where(this.IsSelected).Sum(item => item.Value);

        private bool IsSelected(DailyDataUsage item) => item.Date >= this.rangeStart && item.Date < this.rangeEnd;

        private void SetRange(ref DateTime field, DateTime value, [CallerMemberName] string? propertyName = null)
        {
            if (field != value)
            {
                field = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Brushes)));
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.TotalDataUsage)));
            }
        }
    }
}
