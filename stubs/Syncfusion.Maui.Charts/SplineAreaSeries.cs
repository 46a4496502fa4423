// Stand-in for Syncfusion.Maui.Charts: an area under a smooth curve through the points; the chart
// places its points as it places any cartesian series'. Nothing is drawn.
namespace Syncfusion.Maui.Charts
{
    /// <summary>
    /// A series whose points are joined by a smooth curve, with the area under it filled.
    /// </summary>
    public class SplineAreaSeries : CartesianSeries
    {
        /// <summary>
        /// Identifies the <see cref="Stroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(SplineAreaSeries), null);

        /// <summary>
        /// Gets or sets the curve's colour.
        /// </summary>
        public Brush? Stroke
        {
            get => (Brush?)this.GetValue(StrokeProperty);
            set => this.SetValue(StrokeProperty, value);
        }
    }
}
