using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Rules that the appointment views share.
    /// </summary>
    internal static class AppointmentsViewHelper
    {
        internal static bool IsAppointmentDragging(DragAndDropController? controller) => controller?.IsDragging == true;

        /// <summary>
        /// Drags a picked-up appointment to the pointer's point while it moves, and drops it there
        /// when the pointer is released or cancelled.
        /// </summary>
        /// <param name="controller">The scheduler's drag and drop controller.</param>
        /// <param name="e">The pointer's action.</param>
        /// <param name="point">The pointer's point in the time slots.</param>
        internal static void DeliverDragTouch(DragAndDropController? controller, PointerEventArgs e, Point point)
        {
            if (!IsAppointmentDragging(controller))
            {
                return;
            }

            if (e.Action == PointerActions.Moved)
            {
                controller!.Drag(point);
            }
            else if (e.Action == PointerActions.Released || e.Action == PointerActions.Cancelled)
            {
                controller!.Drop(point);
            }
        }

        /// <summary>
        /// Gives each appointment the first row (or column) not taken by an earlier one it
        /// overlaps, and the number of rows its group of overlapping appointments needs.
        /// </summary>
        internal static List<(SchedulerAppointment Appointment, int Index, int Count)> GetOverlapIndexes(IEnumerable<SchedulerAppointment> appointments, Func<SchedulerAppointment, DateTime> start, Func<SchedulerAppointment, DateTime> end)
        {
            var result = new List<(SchedulerAppointment Appointment, int Index, int Count)>();
            var rowEnds = new List<DateTime>();
            int groupStart = 0;
            DateTime groupEnd = DateTime.MinValue;
            foreach (var appointment in appointments.OrderBy(start).ThenByDescending(item => end(item) - start(item)))
            {
                DateTime from = start(appointment);
                DateTime to = end(appointment) > from ? end(appointment) : from.AddMinutes(1);
                if (from >= groupEnd)
                {
                    CloseGroup();
                }

                int row = rowEnds.FindIndex(rowEnd => rowEnd <= from);
                if (row < 0)
                {
                    row = rowEnds.Count;
                    rowEnds.Add(to);
                }
                else
                {
                    rowEnds[row] = to;
                }

                result.Add((appointment, row, 0));
                groupEnd = to > groupEnd ? to : groupEnd;
            }

            CloseGroup();
            return result;

            void CloseGroup()
            {
                for (int index = groupStart; index < result.Count; index++)
                {
                    result[index] = (result[index].Appointment, result[index].Index, rowEnds.Count);
                }

                groupStart = result.Count;
                rowEnds.Clear();
            }
        }
    }
}
