/*
 * Computes the dates a scheduler view lays out and the dates that navigation moves to, in
 * whichever System.Globalization calendar the calendar type selects. GetVisibleDates picks a start
 * date and a day count for each view. Month starts are taken in the chosen calendar, and week
 * starts from the first day of week. GetNavigationDate steps from the current visible dates by the
 * same units, so passing its result back into GetVisibleDates gives the neighbouring range. Format
 * renders a date through a specific culture that offers the chosen calendar, so month names follow
 * that calendar. The class keeps no state, and each call builds a fresh Calendar object.
 */
using System.Globalization;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// The dates a view shows, how navigation moves them, and how the calendars name them.
    /// </summary>
    internal static class SchedulerDateTimeHelper
    {
        /// <summary>
        /// Gives the first date of the visible weeks, from which week rows count.
        /// </summary>
        internal static DateTime GetWeekStartDate(List<DateTime> visibleDates) => visibleDates[0];

        /// <summary>
        /// Gives the start of the week that holds a date.
        /// </summary>
        internal static DateTime GetFirstDayOfWeek(DateTime date, DayOfWeek firstDayOfWeek)
        {
            // Steps back 0 to 6 days; adding 7 before the modulo keeps the difference
            // non-negative. Example: a Wednesday (3) with Monday (1) as first day gives (3 - 1 +
            // 7) % 7 = 2, which is the Monday two days earlier. A Sunday (0) with Monday first
            // gives 6. The time of day is dropped.
            return date.Date.AddDays(-(((int)date.DayOfWeek - (int)firstDayOfWeek + 7) % 7));
        }

        /// <summary>
        /// Maps each calendar type to a new calendar instance. Any value not listed, Gregorian
        /// included, falls back to GregorianCalendar.
        /// </summary>
        internal static Calendar GetCalendar(CalendarType calendarType)
        {
            return calendarType switch
            {
                CalendarType.Hebrew => new HebrewCalendar(),
                CalendarType.Hijri => new HijriCalendar(),
                CalendarType.Japanese => new JapaneseCalendar(),
                CalendarType.Korean => new KoreanCalendar(),
                CalendarType.Persian => new PersianCalendar(),
                CalendarType.Taiwan => new TaiwanCalendar(),
                CalendarType.ThaiBuddhist => new ThaiBuddhistCalendar(),
                CalendarType.UmAlQura => new UmAlQuraCalendar(),
                _ => new GregorianCalendar(),
            };
        }

        /// <summary>
        /// Gives the first date of the month, in the calendar, that holds a date.
        /// </summary>
        internal static DateTime GetMonthStartDate(DateTime date, CalendarType calendarType)
        {
            Calendar calendar = GetCalendar(calendarType);
            // Subtracts the day of month less one, counted in the chosen calendar, so a
            // non-Gregorian month start can fall in the middle of a Gregorian month. Example in
            // Gregorian: 17 March gives AddDays(-16), which is 1 March.
            return calendar.AddDays(date.Date, 1 - calendar.GetDayOfMonth(date));
        }

        /// <summary>
        /// Gives the dates a view shows for a display date.
        /// </summary>
        internal static List<DateTime> GetVisibleDates(DateTime date, SchedulerView view, DayOfWeek firstDayOfWeek, int numberOfVisibleDays, int numberOfWeeks, CalendarType calendarType)
        {
            DateTime start = date.Date;
            int count;
            switch (view)
            {
                case SchedulerView.Day:
                case SchedulerView.TimelineDay:
                    // The Day view shows at least one day even when the setting is zero or
                    // negative. The timeline day view always shows exactly one.
                    count = view == SchedulerView.Day ? Math.Max(1, numberOfVisibleDays) : 1;
                    break;
                case SchedulerView.Month:
                    // With six weeks the grid starts at the week that holds the month's first day,
                    // so the whole month fits in 42 dates. With fewer weeks it starts at the week
                    // that holds the date itself, for example 4 weeks gives 28 dates.
                    start = GetFirstDayOfWeek(numberOfWeeks == 6 ? GetMonthStartDate(date, calendarType) : date, firstDayOfWeek);
                    count = numberOfWeeks * 7;
                    break;
                case SchedulerView.TimelineMonth:
                case SchedulerView.Agenda:
                    start = GetMonthStartDate(date, calendarType);
                    // Covers every day of the calendar month, for instance 30 for a 30-day month.
                    // Year and month are read in the chosen calendar, so the count matches that
                    // calendar's month length.
                    count = GetCalendar(calendarType).GetDaysInMonth(GetCalendar(calendarType).GetYear(start), GetCalendar(calendarType).GetMonth(start));
                    break;
                default:
                    // Week, work week and their timeline forms start at the week that holds the
                    // date and span seven days before any filtering.
                    start = GetFirstDayOfWeek(date, firstDayOfWeek);
                    count = 7;
                    break;
            }

            var dates = Enumerable.Range(0, count).Select(day => start.AddDays(day));
            if (view == SchedulerView.WorkWeek || view == SchedulerView.TimelineWorkWeek)
            {
                // Work week views drop Saturday and Sunday from the seven days, which leaves five
                // dates. These weekend days are fixed here and are not taken from a setting.
                dates = dates.Where(day => day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday);
            }

            return dates.ToList();
        }

        /// <summary>
        /// Gives the display date of the next or previous visible dates.
        /// </summary>
        internal static DateTime GetNavigationDate(SchedulerView view, List<DateTime> visibleDates, bool isForward, int numberOfWeeks, CalendarType calendarType)
        {
            int sign = isForward ? 1 : -1;
            switch (view)
            {
                case SchedulerView.Day:
                case SchedulerView.TimelineDay:
                    // Steps by the number of days shown, so a three-day view moves three days.
                    return visibleDates[0].AddDays(sign * visibleDates.Count);
                case SchedulerView.Month when numberOfWeeks != 6:
                    // A month shown as fewer than six weeks moves by whole weeks from its first
                    // visible date; for example, 4 weeks moves 28 days.
                    return visibleDates[0].AddDays(sign * numberOfWeeks * 7);
                case SchedulerView.Month:
                case SchedulerView.TimelineMonth:
                case SchedulerView.Agenda:
                    // The middle visible date always lies in the shown month, while the first and
                    // last dates of a six-week grid can belong to neighbouring months. One
                    // calendar month is then added or subtracted in the chosen calendar.
                    DateTime monthStart = GetMonthStartDate(visibleDates[visibleDates.Count / 2], calendarType);
                    return GetCalendar(calendarType).AddMonths(monthStart, sign);
                default:
                    // Week-based views move seven days, including work week views whose list holds
                    // only five dates.
                    return visibleDates[0].AddDays(sign * 7);
            }
        }

        /// <summary>
        /// Formats a date in a calendar, through a culture that uses that calendar.
        /// </summary>
        internal static string Format(DateTime date, string format, CalendarType calendarType)
        {
            // Gregorian dates are formatted with the current culture as it is.
            if (calendarType == CalendarType.Gregorian)
            {
                return date.ToString(format, CultureInfo.CurrentCulture);
            }

            Type calendar = GetCalendar(calendarType).GetType();
            // Searches all specific cultures for the first one that lists the chosen calendar
            // among its optional calendars. The match compares calendar types, not instances.
            CultureInfo? culture = CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .FirstOrDefault(info => info.OptionalCalendars.Any(optional => optional.GetType() == calendar));
            if (culture == null)
            {
                // When no culture offers the calendar, formatting falls back to the current
                // culture and its own calendar.
                return date.ToString(format, CultureInfo.CurrentCulture);
            }

            // Cultures returned by GetCultures are read-only, so one is cloned before its calendar
            // is changed. The writable clone is used only for this call.
            culture = (CultureInfo)culture.Clone();
            culture.DateTimeFormat.Calendar = culture.OptionalCalendars.First(optional => optional.GetType() == calendar);
            return date.ToString(format, culture);
        }
    }
}
