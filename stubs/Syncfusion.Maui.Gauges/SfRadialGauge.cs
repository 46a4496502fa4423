// Stand-in for Syncfusion.Maui.Gauges: a radial gauge. It keeps its axes as its children; a drag
// that the host or a test delivers moves the interactive pointer nearest the press along its axis's
// arc, to the value at the touch's angle round the gauge's centre. Nothing is drawn.
using System.Collections.ObjectModel;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// A gauge of one or more circular axes.
    /// </summary>
    public class SfRadialGauge : View, ITouchListener
    {
        private RadialPointer? dragged;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfRadialGauge"/> class.
        /// </summary>
        public SfRadialGauge()
        {
            this.Axes = GaugeChildren.Create<RadialAxis>(this);
            this.AddTouchListener(this);
        }

        /// <summary>Gets the gauge's axes.</summary>
        public ObservableCollection<RadialAxis> Axes { get; }

        /// <inheritdoc/>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            var angle = Math.Atan2(e.TouchPoint.Y - (this.Height / 2), e.TouchPoint.X - (this.Width / 2)) * 180 / Math.PI;
            switch (e.Action)
            {
                case PointerActions.Pressed:
                    this.dragged = this.Axes
                        .SelectMany(axis => axis.Pointers.Where(pointer => pointer.IsInteractive).Select(pointer => (Pointer: pointer, Apart: Apart(axis.AngleOf(pointer.Value), angle))))
                        .OrderBy(candidate => candidate.Apart)
                        .Select(candidate => candidate.Pointer)
                        .FirstOrDefault();
                    break;
                case PointerActions.Moved when this.dragged?.Parent is RadialAxis axis:
                    this.dragged.DragTo(axis.ValueAt(angle));
                    break;
                case PointerActions.Released:
                case PointerActions.Cancelled:
                    this.dragged = null;
                    break;
            }
        }

        // The degrees between two angles, the shorter way round.
        private static double Apart(double first, double second)
        {
            var apart = Math.Abs(first - second) % 360;
            return Math.Min(apart, 360 - apart);
        }
    }
}
