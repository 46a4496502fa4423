using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.Sliders.SfRangeSelector
{
    /// <summary>
    /// Backing data for the default range selector sample: the yearly inflation rates from 2002
    /// to 2011 that its chart shows, the selected years, bound two-way with the selector, and the
    /// average rate of the years selected.
    /// </summary>
    public class RangeSelectorDefaultSampleViewModel : INotifyPropertyChanged
    {
        private DateTime rangeStart = new DateTime(2004, 1, 1);
        private DateTime rangeEnd = new DateTime(2008, 1, 1);

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeSelectorDefaultSampleViewModel"/> class.
        /// </summary>
        public RangeSelectorDefaultSampleViewModel()
        {
            double[] rates = { 1.6, 2.3, 2.7, 3.4, 3.2, 2.8, 3.8, -0.4, 1.6, 3.2 };
            this.Source = new ObservableCollection<ChartDataModel>(rates.Select((rate, index) => new ChartDataModel(new DateTime(2002 + index, 1, 1), rate)));
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets the inflation rate, in percent, at the start of each year.
        /// </summary>
        public ObservableCollection<ChartDataModel> Source { get; }

        /// <summary>
        /// Gets or sets the start of the selected years.
        /// </summary>
        public DateTime RangeStart
        {
            get => this.rangeStart;
            set => this.SetRange(ref this.rangeStart, value);
        }

        /// <summary>
        /// Gets or sets the end of the selected years.
        /// </summary>
        public DateTime RangeEnd
        {
            get => this.rangeEnd;
            set => this.SetRange(ref this.rangeEnd, value);
        }

        /// <summary>
        /// Gets the average inflation rate of the years within the selection; 0 where none is.
        /// </summary>
        public double AverageInflationRate
        {
            get
            {
                var selected = this.Source.Where(point => point.X >= this.rangeStart && point.X <= this.rangeEnd).ToList();
                return selected.Count == 0 ? 0 : selected.Average(point => point.Y);
            }
        }

        private void SetRange(ref DateTime field, DateTime value, [CallerMemberName] string? propertyName = null)
        {
            if (field != value)
            {
                field = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.AverageInflationRate)));
            }
        }
    }
}
