/*
 * Expands a list of appointments into those to show for a date range. Each appointment's start and
 * end are first converted from its own time zones into the scheduler's. A plain appointment is
 * kept, or copied when the conversion moved its times, if it falls on any day of the range. A
 * recurring appointment contributes one copy per occurrence that is not an exception date. The
 * result is ordered by start time, with longer appointments first among equal starts.
 */
namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Picks the appointments, and the occurrences of recurring ones, that fall on visible dates.
    /// </summary>
    internal static class AppointmentHelper
    {
        /// <summary>
        /// Gives the appointments shown from <paramref name="startDate"/> to the end of
        /// <paramref name="endDate"/>, in the scheduler's time zone: each occurrence of a recurring
        /// appointment that is not an exception date, and each other appointment that overlaps.
        /// </summary>
        internal static List<SchedulerAppointment> GetVisibleAppointments(DateTime startDate, DateTime endDate, List<SchedulerAppointment> appointments, TimeZoneInfo? timeZone, DayOfWeek firstDayOfWeek)
        {
            DateTime rangeStart = startDate.Date;
            // The range runs from midnight of startDate to the midnight after endDate, so the 1st
            // to the 3rd checks three days.
            DateTime rangeEnd = endDate.Date.AddDays(1);
            var visibleAppointments = new List<SchedulerAppointment>();
            foreach (var appointment in appointments)
            {
                DateTime start = ConvertTime(appointment.StartTime, appointment.StartTimeZone, timeZone);
                // When the end zone is missing, the start zone is used.
                DateTime end = ConvertTime(appointment.EndTime, appointment.EndTimeZone ?? appointment.StartTimeZone, timeZone);
                // An end that is not after the start gives a zero duration, so its occurrences
                // have no length.
                TimeSpan duration = end > start ? end - start : TimeSpan.Zero;
                if (string.IsNullOrWhiteSpace(appointment.RecurrenceRule))
                {
                    // The original object is kept when conversion changed nothing; otherwise a
                    // copy holds the converted times.
                    var shown = start == appointment.StartTime && end == appointment.EndTime ? appointment : appointment.CopyAt(start, end);
                    if (Enumerable.Range(0, (rangeEnd - rangeStart).Days).Any(day => shown.IsOnDate(rangeStart.AddDays(day))))
                    {
                        visibleAppointments.Add(shown);
                    }

                    continue;
                }

                // The search starts earlier by the duration, plus one day for all-day
                // appointments, so occurrences that begin before the range but run into it are
                // still found.
                DateTime from = rangeStart - duration - TimeSpan.FromDays(appointment.IsAllDay ? 1 : 0);
                foreach (DateTime occurrence in RecurrenceHelper.GetOccurrences(appointment.RecurrenceRule!, start, from, rangeEnd, firstDayOfWeek))
                {
                    // Exceptions compare whole dates, so any time on an excluded date drops the
                    // occurrence.
                    if (appointment.RecurrenceExceptionDates?.Any(date => date.Date == occurrence.Date) == true)
                    {
                        continue;
                    }

                    var copy = appointment.CopyAt(occurrence, occurrence + duration);
                    if (Enumerable.Range(0, (rangeEnd - rangeStart).Days).Any(day => copy.IsOnDate(rangeStart.AddDays(day))))
                    {
                        visibleAppointments.Add(copy);
                    }
                }
            }

            return visibleAppointments.OrderBy(appointment => appointment.StartTime).ThenByDescending(appointment => appointment.EndTime - appointment.StartTime).ToList();
        }

        private static DateTime ConvertTime(DateTime time, TimeZoneInfo? from, TimeZoneInfo? to)
        {
            // Nothing is converted when either zone is missing or both share an Id. Unspecified
            // kind makes ConvertTime read the time as being in the source zone.
            return from == null || to == null || from.Id == to.Id ? time : TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(time, DateTimeKind.Unspecified), from, to);
        }
    }
}
