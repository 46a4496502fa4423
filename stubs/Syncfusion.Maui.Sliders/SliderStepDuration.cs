// Stand-in for Syncfusion.Maui.Sliders: the step of a date slider, a span of years, months, days,
// hours, minutes and seconds; XAML gives it as "2" (years) or "0,0,1" (years, months, days, ...).
using System.ComponentModel;
using System.Globalization;

namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// The step that a date slider's thumbs move by, counted from its minimum.
    /// </summary>
    [TypeConverter(typeof(SliderStepDurationConverter))]
    public class SliderStepDuration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SliderStepDuration"/> class.
        /// </summary>
        /// <param name="years">The years of the step.</param>
        /// <param name="months">The months of the step.</param>
        /// <param name="days">The days of the step.</param>
        /// <param name="hours">The hours of the step.</param>
        /// <param name="minutes">The minutes of the step.</param>
        /// <param name="seconds">The seconds of the step.</param>
        public SliderStepDuration(int years = 0, int months = 0, double days = 0, double hours = 0, double minutes = 0, double seconds = 0)
        {
            this.Years = years;
            this.Months = months;
            this.Days = days;
            this.Hours = hours;
            this.Minutes = minutes;
            this.Seconds = seconds;
        }

        /// <summary>Gets the years of the step.</summary>
        public int Years { get; }

        /// <summary>Gets the months of the step.</summary>
        public int Months { get; }

        /// <summary>Gets the days of the step.</summary>
        public double Days { get; }

        /// <summary>Gets the hours of the step.</summary>
        public double Hours { get; }

        /// <summary>Gets the minutes of the step.</summary>
        public double Minutes { get; }

        /// <summary>Gets the seconds of the step.</summary>
        public double Seconds { get; }

        /// <summary>
        /// Gets the date a number of steps after the given one.
        /// </summary>
        internal DateTime After(DateTime start, int steps)
        {
            return start.AddYears(this.Years * steps).AddMonths(this.Months * steps).AddDays(this.Days * steps)
                .AddHours(this.Hours * steps).AddMinutes(this.Minutes * steps).AddSeconds(this.Seconds * steps);
        }
    }

    /// <summary>
    /// Reads a <see cref="SliderStepDuration"/> from up to six comma-separated numbers: years,
    /// months, days, hours, minutes and seconds.
    /// </summary>
    public class SliderStepDurationConverter : TypeConverter
    {
        /// <inheritdoc/>
        public override bool CanConvertFrom(ITypeDescriptorContext? context, Type sourceType) => sourceType == typeof(string);

        /// <inheritdoc/>
        public override object ConvertFrom(ITypeDescriptorContext? context, CultureInfo? culture, object value)
        {
            var parts = ((string)value).Split(',').Select(part => double.Parse(part, CultureInfo.InvariantCulture)).ToArray();
            double Part(int index) => index < parts.Length ? parts[index] : 0;
            return new SliderStepDuration((int)Part(0), (int)Part(1), Part(2), Part(3), Part(4), Part(5));
        }
    }
}
