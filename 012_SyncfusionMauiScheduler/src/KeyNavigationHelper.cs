using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Where the arrow keys move a selection.
    /// </summary>
    internal static class KeyNavigationHelper
    {
        /// <summary>
        /// Gives the month cell an arrow key moves to: a day sideways (mirrored right to left) or
        /// a week up or down; null for other keys.
        /// </summary>
        internal static DateTime? GetMonthKeyNavigationDate(ISchedulerViewInfo info, KeyEventArgs e, DateTime date)
        {
            int forward = info.IsRTLLayout ? -1 : 1;
            return e.Key switch
            {
                KeyboardKey.Left => date.AddDays(-forward),
                KeyboardKey.Right => date.AddDays(forward),
                KeyboardKey.Up => date.AddDays(-7),
                KeyboardKey.Down => date.AddDays(7),
                _ => null,
            };
        }
    }
}
