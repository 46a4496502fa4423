using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The view model of the fast line sample: 100,000 daily points of a random walk. While the
    /// view model lives, a timer adds the next day's point and drops the oldest, so the line moves
    /// on and always holds 100,000 points.
    /// </summary>
    public class FastLineSeriesViewModel
    {
        /// <summary>
        /// How many points the line holds.
        /// </summary>
        public const int PointCount = 100000;

        /// <summary>
        /// How often the timer adds a point.
        /// </summary>
        public static readonly TimeSpan UpdateInterval = TimeSpan.FromMilliseconds(500);

        private readonly Random random = new Random(2024);
        private double value = 1000;
        private DateTime date = new DateTime(1800, 1, 1);

        /// <summary>
        /// Initializes a new instance of the <see cref="FastLineSeriesViewModel"/> class, and starts
        /// the timer that adds the live points.
        /// </summary>
        public FastLineSeriesViewModel()
        {
            var points = new List<ChartDataModel>(PointCount);
            for (var index = 0; index < PointCount; index++)
            {
                points.Add(this.NextPoint());
            }

            this.Data = new ObservableCollection<ChartDataModel>(points);

            // The timer holds the view model weakly and stops once it is gone.
            var owner = new WeakReference<FastLineSeriesViewModel>(this);
            Dispatcher.GetForCurrentThread()?.StartTimer(UpdateInterval, () => owner.TryGetTarget(out var viewModel) && viewModel.AddLivePoint());
        }

        /// <summary>
        /// Gets the points, oldest first.
        /// </summary>
        public ObservableCollection<ChartDataModel> Data { get; }

        /// <summary>
        /// Gets the line's brush.
        /// </summary>
        public List<Brush> PaletteBrushes { get; } = new List<Brush> { new SolidColorBrush(Color.FromArgb("#3068F7")) };

        private bool AddLivePoint()
        {
            this.Data.RemoveAt(0);
            this.Data.Add(this.NextPoint());
            return true;
        }

        private ChartDataModel NextPoint()
        {
            this.value += this.random.NextDouble() < 0.5 ? -this.random.NextDouble() : this.random.NextDouble();
            var point = new ChartDataModel { Date = this.date, Value = this.value };
            this.date = this.date.AddDays(1);
            return point;
        }
    }
}
