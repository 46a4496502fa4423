namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Rules that the appointment views share.
    /// </summary>
    internal static class AppointmentsViewHelper
    {
        internal static bool IsAppointmentDragging(DragAndDropController? controller) => controller?.IsDragging == true;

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
