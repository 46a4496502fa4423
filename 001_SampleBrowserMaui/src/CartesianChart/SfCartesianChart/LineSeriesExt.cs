using Syncfusion.Maui.Charts;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// A line series with the path of its legend icon, which the legend's item template draws.
    /// </summary>
    public class LineSeriesExt : LineSeries
    {
        /// <summary>
        /// Identifies the <see cref="PathData"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PathDataProperty =
            BindableProperty.Create(nameof(PathData), typeof(string), typeof(LineSeriesExt), null);

        /// <summary>
        /// Gets or sets the legend icon's path, in path markup.
        /// </summary>
        public string? PathData
        {
            get => (string?)this.GetValue(PathDataProperty);
            set => this.SetValue(PathDataProperty, value);
        }
    }
}
