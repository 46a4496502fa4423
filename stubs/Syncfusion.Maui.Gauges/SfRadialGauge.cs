// Stand-in for Syncfusion.Maui.Gauges: a radial gauge. It keeps its axes as its children; nothing
// is drawn.
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// A gauge of one or more circular axes.
    /// </summary>
    public class SfRadialGauge : View
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SfRadialGauge"/> class.
        /// </summary>
        public SfRadialGauge()
        {
            this.Axes = GaugeChildren.Create<RadialAxis>(this);
        }

        /// <summary>Gets the gauge's axes.</summary>
        public ObservableCollection<RadialAxis> Axes { get; }
    }
}
