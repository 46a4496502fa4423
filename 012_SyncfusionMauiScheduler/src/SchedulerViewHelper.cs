using System.Globalization;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Sizes, colours and view rules that the scheduler's layouts share.
    /// </summary>
    internal static class SchedulerViewHelper
    {
        /// <summary>
        /// Keeps a settings element's child settings parented to it, so that their dynamic
        /// resources resolve through the scheduler.
        /// </summary>
        internal static void OnChildElementChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (oldValue is Element oldElement && oldElement.Parent == bindable)
            {
                oldElement.Parent = null;
            }

            if (newValue is Element newElement && bindable is Element parent)
            {
                newElement.Parent = parent;
            }
        }

        /// <summary>
        /// Gives the colour a brush paints with: a solid brush's colour, a gradient's first stop,
        /// and transparent for none.
        /// </summary>
        internal static Color BrushToColorConverter(this Brush? brush)
        {
            return brush switch
            {
                SolidColorBrush solid => solid.Color ?? Colors.Transparent,
                GradientBrush gradient when gradient.GradientStops.Count > 0 => gradient.GradientStops[0].Color,
                _ => Colors.Transparent,
            };
        }

        internal static double GetDefaultMonthDayFontSize() => 12;

        /// <summary>
        /// Gives the diameter of the circle that marks today's date in a month cell: the date text
        /// with room for one more digit, or the text's height when that is larger.
        /// </summary>
        internal static float GetTodayCircleRadius(string text, double numericFontSize, float fontSize, FontAttributes fontAttributes, string? fontFamily)
        {
            Size size = text.Measure(fontSize, fontAttributes, fontFamily);
            return (float)Math.Max(size.Width + numericFontSize, size.Height);
        }

        /// <summary>
        /// Tells whether a long press has only begun. No platform here reports a long press in
        /// several states, so every press that arrives is the one to act on.
        /// </summary>
        internal static bool IsLongPressInBeganState(View view) => true;

        /// <summary>
        /// Gives the height of a view's date headers: the set height, or the view's default.
        /// </summary>
        internal static float GetViewHeaderHeight(SchedulerView view, double height)
        {
            if (height >= 0)
            {
                return (float)height;
            }

            return view switch
            {
                SchedulerView.Month => 30,
                SchedulerView.Agenda => 0,
                _ => IsVerticalTimeSlotView(view) ? 60 : 50,
            };
        }

        internal static float GetMonthWeekNumberWidth(bool showWeekNumber) => showWeekNumber ? 30 : 0;

        internal static int GetNumberOfVisibleWeeks(SchedulerMonthView monthView) => monthView.GetNumberOfVisibleWeeks();

        /// <summary>
        /// Gives the week of the year of a date in a calendar, counting from the week that holds
        /// the year's first day.
        /// </summary>
        internal static int GetWeekNumber(CalendarType calendarType, DateTime date, DayOfWeek firstDayOfWeek)
        {
            return SchedulerDateTimeHelper.GetCalendar(calendarType).GetWeekOfYear(date, CalendarWeekRule.FirstDay, firstDayOfWeek);
        }

        /// <summary>
        /// Tells whether a days view lays its resources side by side, as it does on every device
        /// but a phone.
        /// </summary>
        internal static bool IsHorizontalResourceViewDesktop(ISchedulerViewInfo info)
        {
            return IsVerticalTimeSlotView(info.View) && info.SchedulerResources?.Count > 0 && DeviceInfo.Idiom != DeviceIdiom.Phone;
        }

        internal static bool IsSingleNumberOfDay(SchedulerView view, int numberOfVisibleDays)
        {
            return view == SchedulerView.Day && numberOfVisibleDays <= 1;
        }

        internal static double GetViewPortWidth(double viewPortWidth) => viewPortWidth;

        internal static double GetCellPadding(SchedulerView view) => IsVerticalTimeSlotView(view) ? 2 : 1;

        /// <summary>
        /// Gives the width at the side of the date columns: the time ruler's, except in a single
        /// day view whose columns take the whole width.
        /// </summary>
        internal static double GetTimeRulerBasedViewHeaderWidth(double timeRulerWidth, int numberOfVisibleDays, SchedulerView view, double defaultWidth)
        {
            return IsSingleNumberOfDay(view, numberOfVisibleDays) ? 0 : timeRulerWidth >= 0 ? timeRulerWidth : defaultWidth;
        }

        /// <summary>
        /// Tells whether a date lies outside the minimum and maximum: by date when
        /// <paramref name="isDateOnly"/>, else by date and time.
        /// </summary>
        internal static bool IsInMinMaxDateRange(DateTime minDate, DateTime maxDate, DateTime date, bool isDateOnly)
        {
            return isDateOnly ? date.Date < minDate.Date || date.Date > maxDate.Date : date < minDate || date > maxDate;
        }

        /// <summary>
        /// Gives the length of a time slot in minutes.
        /// </summary>
        internal static double GetTimeInterval(SchedulerTimeSlotView slotView)
        {
            return slotView.TimeInterval.TotalMinutes > 0 ? slotView.TimeInterval.TotalMinutes : 60;
        }

        /// <summary>
        /// Gives how many time slots a day of the view has.
        /// </summary>
        internal static int GetIntervalsPerDay(SchedulerTimeSlotView slotView)
        {
            return Math.Max(1, (int)Math.Ceiling((slotView.EndHour - slotView.StartHour) * 60 / GetTimeInterval(slotView)));
        }

        internal static bool ShowLeadingAndTrailingDates(SchedulerMonthView monthView)
        {
            return monthView.GetNumberOfVisibleWeeks() != 6 || monthView.ShowLeadingAndTrailingDates;
        }

        /// <summary>
        /// Tells whether a month cell shows its date: unless leading and trailing dates are shown,
        /// only a date of the month, which the middle visible date belongs to.
        /// </summary>
        internal static bool IsMonthCellShown(SchedulerMonthView monthView, List<DateTime> visibleDates, DateTime date)
        {
            return ShowLeadingAndTrailingDates(monthView) || date.Month == visibleDates[visibleDates.Count / 2].Month;
        }

        internal static bool IsVerticalTimeSlotView(SchedulerView view)
        {
            return view == SchedulerView.Day || view == SchedulerView.Week || view == SchedulerView.WorkWeek;
        }

        internal static bool IsTimelineView(SchedulerView view)
        {
            return view == SchedulerView.TimelineDay || view == SchedulerView.TimelineWeek || view == SchedulerView.TimelineWorkWeek || view == SchedulerView.TimelineMonth;
        }

        /// <summary>
        /// Gives the size of a time slot: the set size, or the drawing size shared by the slots
        /// when the size is -1.
        /// </summary>
        internal static float GetTimeIntervalSize(double size, SchedulerView view, double drawingSize, int intervalCount)
        {
            return (float)(size >= 0 ? size : drawingSize / Math.Max(1, intervalCount));
        }

        internal static bool IsResourceType(ISchedulerViewInfo info)
        {
            return info.ResourceView?.ResourceGroupType != SchedulerResourceGroupType.Date;
        }
    }
}
