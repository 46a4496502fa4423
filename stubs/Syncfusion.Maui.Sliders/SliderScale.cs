// Stand-in for Syncfusion.Maui.Sliders: the arithmetic of a slider's scale, for numbers and for
// dates: where a value lies along the track, the value at a place on it, a value kept within the
// range and on its step, and the values at each interval, where the labels stand.
namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// Places, steps and intervals of numeric and date scales.
    /// </summary>
    internal static class SliderScale
    {
        /// <summary>Gets where a number lies from the minimum (0) to the maximum (1).</summary>
        internal static double Fraction(double value, double minimum, double maximum) => maximum == minimum ? 0 : (value - minimum) / (maximum - minimum);

        /// <summary>Gets the number at a place from the minimum (0) to the maximum (1).</summary>
        internal static double At(double fraction, double minimum, double maximum) => minimum + (fraction * (maximum - minimum));

        /// <summary>Gets the number on the step nearest the value, within the range; a step of 0 leaves it free.</summary>
        internal static double Snap(double value, double minimum, double maximum, double step)
        {
            if (step > 0)
            {
                value = Math.Round(minimum + (Math.Round((value - minimum) / step) * step), 10);
            }

            return Math.Min(Math.Max(value, minimum), maximum);
        }

        /// <summary>Gets the numbers at each interval from the minimum up to the maximum; with no interval, the two ends.</summary>
        internal static IEnumerable<object> Points(double minimum, double maximum, double interval)
        {
            if (!(interval > 0))
            {
                return new object[] { minimum, maximum };
            }

            var count = (int)Math.Floor(Math.Round((maximum - minimum) / interval, 10));
            return Enumerable.Range(0, count + 1).Select(index => (object)Math.Round(minimum + (index * interval), 10));
        }

        /// <summary>Gets where a date lies from the minimum (0) to the maximum (1).</summary>
        internal static double Fraction(DateTime value, DateTime minimum, DateTime maximum) => maximum == minimum ? 0 : (value - minimum).Ticks / (double)(maximum - minimum).Ticks;

        /// <summary>Gets the date at a place from the minimum (0) to the maximum (1).</summary>
        internal static DateTime At(double fraction, DateTime minimum, DateTime maximum) => minimum.AddTicks((long)Math.Round(fraction * (maximum - minimum).Ticks));

        /// <summary>Gets the date on the step nearest the value, within the range; no step leaves it free.</summary>
        internal static DateTime Snap(DateTime value, DateTime minimum, DateTime maximum, SliderStepDuration? step)
        {
            var stepTicks = step == null ? 0 : (step.After(minimum, 1) - minimum).Ticks;
            if (stepTicks > 0)
            {
                // Steps of months or years differ in length: the nearest of the steps around the
                // estimate is taken.
                var estimate = (int)Math.Round((value - minimum).Ticks / (double)stepTicks);
                value = Enumerable.Range(estimate - 1, 3).Select(steps => step!.After(minimum, steps))
                    .MinBy(candidate => Math.Abs((candidate - value).Ticks));
            }

            return value < minimum ? minimum : value > maximum ? maximum : value;
        }

        /// <summary>Gets the dates at each interval from the minimum up to the maximum; with no interval, the two ends.</summary>
        internal static IEnumerable<object> Points(DateTime minimum, DateTime maximum, double interval, SliderDateIntervalType type)
        {
            if (!(interval > 0))
            {
                return new object[] { minimum, maximum };
            }

            return Enumerable.Range(0, int.MaxValue).Select(index => Add(minimum, type, index * interval))
                .TakeWhile(date => date <= maximum).Cast<object>();
        }

        private static DateTime Add(DateTime date, SliderDateIntervalType type, double amount)
        {
            return type switch
            {
                SliderDateIntervalType.Years => date.AddYears((int)amount),
                SliderDateIntervalType.Months => date.AddMonths((int)amount),
                SliderDateIntervalType.Days => date.AddDays(amount),
                SliderDateIntervalType.Hours => date.AddHours(amount),
                SliderDateIntervalType.Minutes => date.AddMinutes(amount),
                _ => date.AddSeconds(amount),
            };
        }
    }
}
