/*
 * Expands a recurrence rule into occurrence start times by walking day by day from the pattern's
 * start date and testing each day against the rule's frequency and filters. Every matching day
 * counts toward COUNT, even one before the requested range, so the count is measured from the
 * pattern's start. Only days inside the range are returned, each at the start's time of day. The
 * walk stops at the range end, at the day after UNTIL, or when COUNT is reached.
 */
namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Gives the occurrences of a recurrence rule (RFC 5545 RRULE): FREQ of DAILY, WEEKLY, MONTHLY
    /// or YEARLY, with INTERVAL, COUNT, UNTIL, BYDAY (with an ordinal such as 2MO or -1FR),
    /// BYMONTHDAY, BYMONTH and BYSETPOS.
    /// </summary>
    internal static class RecurrenceHelper
    {
        /// <summary>
        /// Ordered like DayOfWeek, so a name's position equals (int)DayOfWeek for that day, with SU
        /// at 0.
        /// </summary>
        private static readonly string[] DayNames = { "SU", "MO", "TU", "WE", "TH", "FR", "SA" };

        /// <summary>
        /// Gives the starts of the occurrences that begin before <paramref name="rangeEnd"/> and
        /// on or after <paramref name="rangeStart"/>, counting from the pattern's start.
        /// </summary>
        internal static List<DateTime> GetOccurrences(string rule, DateTime start, DateTime rangeStart, DateTime rangeEnd, DayOfWeek weekStart)
        {
            // Splits NAME=value pairs on ';' and on the first '='. Pairs without '=' are dropped,
            // and a repeated name makes ToDictionary throw.
            var parts = rule.Split(';', StringSplitOptions.RemoveEmptyEntries)
                .Select(part => part.Split('=', 2))
                .Where(pair => pair.Length == 2)
                .ToDictionary(pair => pair[0].Trim().ToUpperInvariant(), pair => pair[1].Trim().ToUpperInvariant());
            string frequency = parts.GetValueOrDefault("FREQ", string.Empty);
            // A missing, unparsable, zero or negative interval becomes 1.
            int interval = Math.Max(1, ParseInt(parts.GetValueOrDefault("INTERVAL"), 1));
            // Without COUNT there is no count limit.
            int count = ParseInt(parts.GetValueOrDefault("COUNT"), int.MaxValue);
            // Only the first eight characters of UNTIL are read, as yyyyMMdd, and the end is set
            // to midnight of the day after, so the whole UNTIL day is included. An unreadable
            // value means there is no end.
            DateTime until = parts.TryGetValue("UNTIL", out var untilText) && untilText.Length >= 8
                && DateTime.TryParseExact(untilText.Substring(0, 8), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out var untilDate)
                ? untilDate.AddDays(1) : DateTime.MaxValue;
            // Entries whose last two letters are not a known day are dropped.
            var byDay = Split(parts, "BYDAY").Select(ParseDay).Where(day => day.Day >= 0).ToList();
            // An unparsable BYMONTHDAY entry becomes 0, which matches no day.
            var byMonthDay = Split(parts, "BYMONTHDAY").Select(text => ParseInt(text, 0)).ToList();
            var byMonth = Split(parts, "BYMONTH").Select(text => ParseInt(text, 0)).ToList();
            // BYSETPOS is read as a single number and serves only as the ordinal for BYDAY entries
            // that have none of their own.
            int setPosition = ParseInt(parts.GetValueOrDefault("BYSETPOS"), 0);

            var occurrences = new List<DateTime>();
            // A rule without FREQ yields no occurrences.
            if (frequency.Length == 0)
            {
                return occurrences;
            }

            int found = 0;
            // The walk ends at whichever comes first: rangeEnd or the day after UNTIL.
            DateTime last = rangeEnd < until ? rangeEnd : until;
            for (DateTime day = start.Date; day < last && found < count; day = day.AddDays(1))
            {
                if (!Matches(day))
                {
                    continue;
                }

                // The count includes days before rangeStart, so COUNT=5 with two matches before
                // the range returns at most three.
                found++;
                DateTime occurrence = day + start.TimeOfDay;
                if (occurrence >= rangeStart && occurrence < rangeEnd)
                {
                    occurrences.Add(occurrence);
                }
            }

            return occurrences;

            bool Matches(DateTime day)
            {
                switch (frequency)
                {
                    case "DAILY":
                        // The interval is counted in days from the start date. BYDAY, when given,
                        // further limits the days to the listed weekdays.
                        return (day - start.Date).Days % interval == 0 && (byDay.Count == 0 || byDay.Any(entry => entry.Day == (int)day.DayOfWeek));
                    case "WEEKLY":
                        // Whole weeks between the start of this day's week and the start of the
                        // pattern's week, using weekStart as the first day of the week.
                        int weeks = (SchedulerDateTimeHelper.GetFirstDayOfWeek(day, weekStart) - SchedulerDateTimeHelper.GetFirstDayOfWeek(start, weekStart)).Days / 7;
                        // Without BYDAY, only the weekday of the start matches.
                        return weeks % interval == 0 && (byDay.Count == 0 ? day.DayOfWeek == start.DayOfWeek : byDay.Any(entry => entry.Day == (int)day.DayOfWeek));
                    case "MONTHLY":
                        // With a November start, a day in the following February gives 12 + 2 - 11
                        // = 3 months.
                        int months = ((day.Year - start.Year) * 12) + day.Month - start.Month;
                        return months % interval == 0 && MatchesDayOfMonth(day);
                    case "YEARLY":
                        // Without BYMONTH, only the start's month matches.
                        return (day.Year - start.Year) % interval == 0 && (byMonth.Count == 0 ? day.Month == start.Month : byMonth.Contains(day.Month)) && MatchesDayOfMonth(day);
                    default:
                        return false;
                }
            }

            bool MatchesDayOfMonth(DateTime day)
            {
                int daysInMonth = DateTime.DaysInMonth(day.Year, day.Month);
                if (byMonthDay.Count > 0)
                {
                    // A negative value counts back from the month's end: -1 in a 30-day month
                    // gives 30 + (-1) + 1 = 30.
                    return byMonthDay.Any(value => value > 0 ? day.Day == value : day.Day == daysInMonth + value + 1);
                }

                if (byDay.Count > 0)
                {
                    return byDay.Any(entry =>
                    {
                        // An entry's own ordinal wins; otherwise BYSETPOS applies, and 0 means
                        // every such weekday in the month.
                        int ordinal = entry.Ordinal != 0 ? entry.Ordinal : setPosition;
                        // Day 15 is the ((15 - 1) / 7) + 1 = 3rd such weekday. In a 31-day month,
                        // day 25 gives ((31 - 25) / 7) + 1 = 1, so it counts as the last.
                        return entry.Day == (int)day.DayOfWeek && (ordinal == 0
                            || (ordinal > 0 && ((day.Day - 1) / 7) + 1 == ordinal)
                            || (ordinal < 0 && ((daysInMonth - day.Day) / 7) + 1 == -ordinal));
                    });
                }

                // Without filters, only the start's day number matches, so a start on the 31st
                // skips every shorter month.
                return day.Day == start.Day;
            }
        }

        private static IEnumerable<string> Split(Dictionary<string, string> parts, string key)
        {
            return parts.TryGetValue(key, out var value) ? value.Split(',', StringSplitOptions.RemoveEmptyEntries) : Enumerable.Empty<string>();
        }

        private static int ParseInt(string? text, int fallback) => int.TryParse(text, out int value) ? value : fallback;

        private static (int Ordinal, int Day) ParseDay(string text)
        {
            text = text.Trim();
            int day = text.Length >= 2 ? Array.IndexOf(DayNames, text.Substring(text.Length - 2)) : -1;
            // The text before the last two letters is the ordinal: 2MO gives (2, 1), -1FR gives
            // (-1, 5) and MO gives (0, 1). A prefix that is not a number becomes 0.
            return (ParseInt(text.Substring(0, Math.Max(0, text.Length - 2)), 0), day);
        }
    }
}
