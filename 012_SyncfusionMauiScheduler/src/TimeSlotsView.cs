/*
 * Keeps the appointment rectangles handed over by the owning layout and shows them in one of two
 * ways: as filled rectangles with their subject drawn on the canvas, or as views built from a
 * template and arranged on those rectangles. UpdateAppointmentInfos has to run before arranging or
 * drawing so that the template views and the appointment list line up. The semantics nodes are the
 * owner's slot nodes followed by one node for each appointment.
 */
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Shows the timed appointments that a day or timeline layout placed in its time slots:
    /// drawn, or as views of the view's appointment template.
    /// </summary>
    internal class TimeSlotsView : SfView
    {
        private readonly ISchedulerViewInfo schedulerViewInfo;

        private readonly List<View> templateViews = new List<View>();

        /// <summary>
        /// Supplied by the owning layout. For a given size it returns the slot nodes, and the
        /// appointment nodes are appended to that list.
        /// </summary>
        private readonly Func<double, double, List<SemanticsNode>> getSlotSemanticsNodes;

        private List<AppointmentViewInfo> appointmentInfos = new List<AppointmentViewInfo>();

        internal TimeSlotsView(ISchedulerViewInfo schedulerViewInfo, Func<double, double, List<SemanticsNode>> getSlotSemanticsNodes)
        {
            this.schedulerViewInfo = schedulerViewInfo;
            this.getSlotSemanticsNodes = getSlotSemanticsNodes;
            this.DrawingOrder = DrawingOrder.BelowContent;
        }

        /// <summary>
        /// Shows appointments at their places, through a template when there is one.
        /// </summary>
        internal void UpdateAppointmentInfos(List<AppointmentViewInfo> appointmentInfos, DataTemplate? template)
        {
            this.appointmentInfos = appointmentInfos;
            // Old template views are removed first so no view outlives the appointment it was
            // bound to. Without a template the loop runs over an empty list and the appointments
            // are only drawn.
            this.RemoveTemplateViews();
            foreach (var info in template == null ? new List<AppointmentViewInfo>() : appointmentInfos)
            {
                // Views are added in the same order as appointmentInfos. ArrangeContent relies on
                // that order to pair each view with its rectangle by index.
                var view = (View)template!.CreateContent();
                view.BindingContext = info.Appointment;
                this.templateViews.Add(view);
                this.Add(view);
            }

            // Redraws so that rectangles painted on the canvas follow the new list.
            this.InvalidateDrawable();
        }

        internal void RemoveTemplateViews()
        {
            foreach (var view in this.templateViews)
            {
                this.Remove(view);
            }

            this.templateViews.Clear();
        }

        /// <summary>
        /// Gives the slots, each read as its date and time, and then the appointments.
        /// </summary>
        protected override List<SemanticsNode>? GetSemanticsNodesCore(double width, double height)
        {
            var nodes = this.getSlotSemanticsNodes(width, height);
            foreach (var info in this.appointmentInfos)
            {
                // Ids continue from the slot node count. With 40 slot nodes, the first appointment
                // gets id 40 and the next gets 41.
                nodes.Add(new SemanticsNode { Id = nodes.Count, Bounds = info.AppointmentViewRect, Text = $"{info.Appointment.Subject}, {info.Appointment.StartTime:g} - {info.Appointment.EndTime:g}" });
            }

            return nodes;
        }

        /// <inheritdoc/>
        protected override Size ArrangeContent(Rect bounds)
        {
            for (int index = 0; index < this.templateViews.Count; index++)
            {
                // Index pairing holds because UpdateAppointmentInfos builds one view per info, in
                // list order.
                this.templateViews[index].Arrange(this.appointmentInfos[index].AppointmentViewRect);
            }

            return bounds.Size;
        }

        /// <inheritdoc/>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            // Paints only when there are no template views, so templated appointments are not
            // drawn twice.
            foreach (var info in this.templateViews.Count == 0 ? this.appointmentInfos : new List<AppointmentViewInfo>())
            {
                canvas.FillColor = info.Appointment.Background.BrushToColorConverter();
                canvas.FillRectangle(info.AppointmentViewRect);
                canvas.FontColor = Colors.White;
                canvas.DrawString(info.Appointment.Subject, info.AppointmentViewRect, HorizontalAlignment.Left, VerticalAlignment.Top);
            }
        }
    }
}
