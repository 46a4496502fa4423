using Microsoft.Maui.Layouts;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// A layout of the scheduler that measures and arranges its own children.
    /// </summary>
    internal abstract class SchedulerLayout : Layout
    {
        internal abstract Size LayoutMeasure(double widthConstraint, double heightConstraint);

        internal abstract Size LayoutArrangeChildren(Rect bounds);
    }

    /// <summary>
    /// Hands a scheduler layout's measure and arrange to the layout itself.
    /// </summary>
    internal class SchedulerLayoutManager : LayoutManager
    {
        private readonly SchedulerLayout layout;

        internal SchedulerLayoutManager(SchedulerLayout layout)
            : base(layout)
        {
            this.layout = layout;
        }

        public override Size Measure(double widthConstraint, double heightConstraint) => this.layout.LayoutMeasure(widthConstraint, heightConstraint);

        public override Size ArrangeChildren(Rect bounds) => this.layout.LayoutArrangeChildren(bounds);
    }

    /// <summary>
    /// Holds the view layout the scheduler shows below its header.
    /// </summary>
    internal class CustomScrollLayout : Grid
    {
        private readonly IAppointmentViewInfo appointmentViewInfo;

        internal CustomScrollLayout(IAppointmentViewInfo appointmentViewInfo)
        {
            this.appointmentViewInfo = appointmentViewInfo;
        }

        internal void StopBusyIndicator() => this.appointmentViewInfo.StopBusyIndicator();
    }

    /// <summary>
    /// Covers the views below the header while the scheduler is busy.
    /// </summary>
    internal class SchedulerBusyIndicatorLayout : Grid
    {
        internal SchedulerBusyIndicatorLayout(double headerHeight)
        {
            this.Margin = new Thickness(0, headerHeight, 0, 0);
            Grid.SetRowSpan(this, 2);
        }
    }

    /// <summary>
    /// Stacks the default busy indicator's spinner.
    /// </summary>
    internal class BusyIndicatorStackLayout : StackLayout
    {
    }
}
