/*
 * Decides whether a scheduler date or time slot may be selected, turns a pointer position into a
 * date or date-time for day, timeline and month layouts, and draws selection outlines and hover
 * fills on an ICanvas. The hit-testing and drawing methods use the same column arithmetic in
 * opposite directions: DayViewSelectedDate maps an x offset to a visible-date index, and
 * CellSelectionStartXPosition maps a date, and optionally a resource, back to a column's x and
 * width. DrawSelectionView either outlines selected appointment rectangles or hands the selected
 * cell to DrawCellSelectionView, which positions it by view type. Right-to-left layouts are
 * handled by mirroring column indexes or x offsets.
 */
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Scheduler
{
    internal static class SelectionHelper
    {
        /// <summary>
        /// Darkens the brush color by dividing each RGB channel by 1.5 and keeps alpha, so a red
        /// channel of 0.9 becomes 0.6. A null background falls back to blue before darkening.
        /// </summary>
        internal static Microsoft.Maui.Graphics.Color GetAppointmentSelectionColor(Microsoft.Maui.Controls.Brush background)
        {
            Microsoft.Maui.Graphics.Color? color = background != null ? background.BrushToColorConverter() : Colors.Blue;
            return Microsoft.Maui.Graphics.Color.FromRgba(color.Red / 1.5, color.Green / 1.5, color.Blue / 1.5, color.Alpha);
        }

        /// <summary>
        /// Blackout dates are compared by date only, so a blackout date blocks every slot on that
        /// day. On minDate's own day the result comes from the slot arithmetic below and maxDate is
        /// not checked; on other days, and always in TimelineMonth, the slot is selectable only
        /// when IsInMinMaxDateRange returns false.
        /// </summary>
        internal static bool CanSelectTimeSlot(System.DateTime startTime, List<System.DateTime> blackoutDates, DateTime minDate, DateTime maxDate, SchedulerView view, SchedulerTimeSlotView slotView)
        {
            if (blackoutDates != null && blackoutDates.Contains(startTime.Date))
            {
                return false;
            }
            else if (view == SchedulerView.TimelineMonth)
            {
                return !SchedulerViewHelper.IsInMinMaxDateRange(minDate, maxDate, startTime, true);
            }
            else if (startTime.Date == minDate.Date)
            {
                // Slot indexes are counted from the view's StartHour. With StartHour 9, a
                // 30-minute interval and minDate at 10:15, minTime is (615 - 540) / 30 = 2.5. The
                // 10:00 slot gives selectedTime 2 and 2 + 1 > 2.5 is true, while the 9:30 slot
                // gives 1 and 2 > 2.5 is false, so the slot that contains minDate's time stays
                // selectable.
                double interval = SchedulerViewHelper.GetTimeInterval(slotView);
                double startHourMinutes = TimeSpan.FromHours(slotView.StartHour).TotalMinutes;
                double minTime = (minDate.TimeOfDay.TotalMinutes - startHourMinutes) / interval;
                double selectedTime = (startTime.TimeOfDay.TotalMinutes - startHourMinutes) / interval;
                return (int)selectedTime + 1 > minTime;
            }
            else
            {
                return !SchedulerViewHelper.IsInMinMaxDateRange(minDate, maxDate, startTime, false);
            }
        }

        /// <summary>
        /// Same blackout check as for time slots. The TimelineMonth view and minDate's own day pass
        /// true to the range check and every other day passes false; the result is the negation of
        /// IsInMinMaxDateRange.
        /// </summary>
        internal static bool CanSelectViewHeader(System.DateTime startTime, List<System.DateTime> blackoutDates, DateTime minDate, DateTime maxDate, SchedulerView view)
        {
            if (blackoutDates != null && blackoutDates.Contains(startTime.Date))
            {
                return false;
            }
            else if (view == SchedulerView.TimelineMonth || startTime.Date == minDate.Date)
            {
                return !SchedulerViewHelper.IsInMinMaxDateRange(minDate, maxDate, startTime, true);
            }
            else
            {
                return !SchedulerViewHelper.IsInMinMaxDateRange(minDate, maxDate, startTime, false);
            }
        }

        /// <summary>
        /// hiddenDates must be non-null because it is read without a check. The middle entry of
        /// visibleDates, for example index 21 of 42, stands for the displayed month. A cell from an
        /// adjacent month is selectable only when leading and trailing dates are shown or the date
        /// is not in visibleDates.
        /// </summary>
        internal static bool CanSelectMonthCell(System.DateTime startTime, List<System.DateTime> visibleDates, List<System.DateTime> hiddenDates, DateTime minDate, DateTime maxDate, SchedulerMonthView monthView)
        {
            return !hiddenDates.Contains(startTime.Date) && !SchedulerViewHelper.IsInMinMaxDateRange(minDate, maxDate, startTime, true)
                && (SchedulerViewHelper.ShowLeadingAndTrailingDates(monthView) || !visibleDates.Contains(startTime.Date) || startTime.Month == visibleDates[visibleDates.Count / 2].Month);
        }

        /// <summary>
        /// With a non-empty selectedAppointmentBounds the method outlines each appointment
        /// rectangle and returns. Otherwise it draws the selected cell, but only when selectedValue
        /// lies between the first and last visible dates.
        /// </summary>
        internal static void DrawSelectionView(ICanvas canvas, RectF parentBounds, System.DateTime? selectedValue, Microsoft.Maui.Graphics.Color borderColor, List<Rect>? selectedAppointmentBounds, List<System.DateTime> visibleDates, ISchedulerViewInfo schedulerViewInfo, int interval, bool isMonthCell = true, bool ignoreViewHeader = false, object resourceRowId = null, double yPosition = 0, double height = 0)
        {
            if (selectedAppointmentBounds != null && selectedAppointmentBounds.Count > 0)
            {
                // A transparent selected-appointment background turns off the appointment outline
                // completely.
                if (schedulerViewInfo.SelectedAppointmentBackground != null && (schedulerViewInfo.SelectedAppointmentBackground.Equals(Microsoft.Maui.Controls.Brush.Transparent)))
                {
                    return;
                }
                // The appointment border thickness is used when positive; otherwise the cell
                // selection stroke width is used.
                float borderThickness = schedulerViewInfo.AppointmentBorderStyle.StrokeThickness > 0
                    ? (float)schedulerViewInfo.AppointmentBorderStyle.StrokeThickness
                    : (float)schedulerViewInfo.CellSelectionView.StrokeWidth;
                CornerRadius borderRadius = schedulerViewInfo.AppointmentBorderStyle.CornerRadius;
                canvas.SaveState();
                canvas.StrokeColor = borderColor;

                foreach (Rect rect in selectedAppointmentBounds)
                {
                    float padding = (float)SchedulerViewHelper.GetCellPadding(schedulerViewInfo.View);
                    // Without an appointment border stroke, corners use 10% of the rectangle
                    // height capped at 2. A 15-high rectangle gets 1.5 and a 40-high one gets 2.
                    float smallRadius = (float)(rect.Height * 0.1);
                    smallRadius = smallRadius > 2f ? 2 : smallRadius;
                    borderRadius = schedulerViewInfo.AppointmentBorderStyle.StrokeThickness > 0 ? borderRadius : smallRadius;
                    float roundRectTopLeft = (float)borderRadius.TopLeft;
                    float roundRectTopRight = (float)borderRadius.TopRight;
                    float roundRectBottomLeft = (float)borderRadius.BottomLeft;
                    float roundRectBottomRight = (float)borderRadius.BottomRight;
                    float viewHeaderHeight = (schedulerViewInfo.MonthView.NavigationDirection == SchedulerMonthNavigationDirection.Vertical) ? 0 : SchedulerViewHelper.GetViewHeaderHeight(schedulerViewInfo.View, schedulerViewInfo.MonthView.ViewHeaderSettings.Height);
                    // The thickness is clamped to half the smaller side and keeps that value for
                    // the remaining rectangles, because borderThickness is reused across
                    // iterations. A 4 thickness on a 6-wide rectangle becomes 3 and stays at most
                    // 3 afterwards.
                    borderThickness = Math.Min((float)Math.Min(rect.Width / 2, rect.Height / 2), borderThickness);
                    // The rectangle is inset by half the stroke on each side so the stroke is
                    // drawn inside the appointment bounds.
                    float rectX = (float)rect.X + (borderThickness / 2);
                    float rectY = (float)rect.Y + (borderThickness / 2);
                    float rectWidth = (float)rect.Width - borderThickness;
                    // Outside month cells, the outline is widened to cover the selected date's
                    // whole day column. With parent width 700, ruler 50 and 5 dates the column is
                    // 130 wide, and date index 2 in left-to-right gives x = 310. In right-to-left
                    // the column index is mirrored and the ruler width is swapped for the padding.
                    // IndexOf returns -1 when the date is not visible.
                    if (!isMonthCell && selectedValue.HasValue)
                    {
                        int valuePosition = visibleDates.IndexOf(selectedValue.Value.Date);
                        float timeRulerWidth = (float)SchedulerViewHelper.GetTimeRulerBasedViewHeaderWidth(schedulerViewInfo.DaysView.TimeRulerWidth, schedulerViewInfo.DaysView.NumberOfVisibleDays, schedulerViewInfo.View, schedulerViewInfo.DaysView.TimeRulerWidth);
                        rectWidth = (parentBounds.Width - timeRulerWidth) / visibleDates.Count;
                        rectX = ((schedulerViewInfo.IsRTLLayout && visibleDates.Count > 1) ? visibleDates.Count - 1 - valuePosition : valuePosition) * rectWidth + timeRulerWidth;
                        rectX = schedulerViewInfo.IsRTLLayout ? (rectX - timeRulerWidth) + padding : rectX;
                        rectWidth -= padding;
                    }
                    // In month view the appointment rectangles sit below the view header unless
                    // the caller asks to ignore it.
                    if (!ignoreViewHeader && schedulerViewInfo.View == SchedulerView.Month)
                    {
                        rectY += viewHeaderHeight;
                    }
                    // A zero thickness draws nothing for this rectangle.
                    if (borderThickness > 0)
                    {
                        canvas.StrokeSize = borderThickness;
                        canvas.DrawRoundedRectangle(rectX, rectY, rectWidth, (float)rect.Height - borderThickness, roundRectTopLeft, roundRectTopRight, roundRectBottomLeft, roundRectBottomRight);
                    }
                }
                canvas.RestoreState();
            }
            else if (selectedValue.HasValue && selectedValue.Value.Date >= visibleDates.First().Date && selectedValue.Value.Date <= visibleDates.Last().Date)
            {
                // visibleDates must be non-empty here, because First and Last throw on an empty
                // list. When the cell stroke and background are both null or transparent there is
                // nothing to draw.
                if ((schedulerViewInfo.CellSelectionView.Stroke == null || schedulerViewInfo.CellSelectionView.Stroke.Equals(Microsoft.Maui.Controls.Brush.Transparent)) &&
                    (schedulerViewInfo.CellSelectionView.Background == null || schedulerViewInfo.CellSelectionView.Background.Equals(Microsoft.Maui.Controls.Brush.Transparent)))
                {
                    return;
                }
                // ignoreViewHeader is passed as DrawCellSelectionView's isMonthCell argument. That
                // flag controls both the half-alpha colors and the month header offset there.
                DrawCellSelectionView(canvas, parentBounds, schedulerViewInfo, visibleDates, selectedValue, ignoreViewHeader, interval, resourceRowId, yPosition, height);
            }
        }

        /// <summary>
        /// Returns true whenever the callback returns true, whatever validateView is. It returns
        /// false only when validateView is set, the callback returns false, allowedViews includes
        /// Default, Day or TimelineDay, and the current view is Day or TimelineDay. The callback
        /// may run up to three times.
        /// </summary>
        internal static bool IsViewHeaderMouseHover(Func<bool> isMonthViewHoverColorValid, bool validateView, SchedulerViews allowedViews, SchedulerView view)
        {
            if (isMonthViewHoverColorValid() && validateView)
            {
                return true;
            }
            else if (!validateView && isMonthViewHoverColorValid())
            {
                return true;
            }
            else if (validateView && (allowedViews.HasFlag(SchedulerViews.Default) || allowedViews.HasFlag(SchedulerViews.Day) || allowedViews.HasFlag(SchedulerViews.TimelineDay)) && !isMonthViewHoverColorValid() && (view == SchedulerView.Day || view == SchedulerView.TimelineDay))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        internal static Microsoft.Maui.Graphics.Color GetMouseHoverColor()
        {
            // The default hover fill is black at 4% opacity, which lightly shades any background.
            return Colors.Black.WithAlpha(0.04f);
        }

        /// <summary>
        /// drawingHeight is the height of one time interval row, not of the whole view. The x
        /// offset is taken after the header width and measured from the right edge in right-to-left
        /// layouts. A point inside the header returns null.
        /// </summary>
        internal static DateTime? GetDayViewSelectedDate(Point location, ISchedulerViewInfo schedulerInfo, List<DateTime> visibleDates, List<SchedulerTimeRegion> restrictedRegions, double drawingWidth, double drawingHeight, bool isRTLLayout, double viewHeaderWidth, SchedulerResource? resource = null)
        {
            SchedulerDaysView daysView = schedulerInfo.DaysView;
            double xPos = isRTLLayout ? drawingWidth - location.X - viewHeaderWidth : location.X - viewHeaderWidth;
            if (xPos < 0)
            {
                return null;
            }
            // DayViewSelectedDate always returns a date, so .Value below cannot fail on a missing
            // value.
            DateTime? selectedDate = DayViewSelectedDate(schedulerInfo, visibleDates, drawingWidth, viewHeaderWidth, xPos);
            double interval = SchedulerViewHelper.GetTimeInterval(daysView);
            // The row index is truncated to a whole slot. With drawingHeight 50, y 120, a
            // 30-minute interval and StartHour 8, the index is 2 and the minutes are 480 + 60 =
            // 540, giving 9:00 on the chosen date.
            int index = ((int)(location.Y / drawingHeight));
            double minutes = index * interval + TimeSpan.FromHours(daysView.StartHour).TotalMinutes;
            selectedDate = selectedDate.Value.Date.AddMinutes(minutes);
            // A slot that overlaps a restricted time region, or starts at or after EndHour, is not
            // selectable.
            if (TimeRegionHelper.IsInteractionWithinTimeRegion(restrictedRegions, selectedDate.Value, selectedDate.Value.AddMinutes(interval), resource) || selectedDate.Value.TimeOfDay >= TimeSpan.FromHours(daysView.EndHour))
            {
                return null;
            }
            return selectedDate;
        }

        /// <summary>
        /// The row is not truncated, so the result falls between slot boundaries. For example, y
        /// 75, interval height 50, a 60-minute interval and start hour 9 give 1.5 * 60 + 540 = 630
        /// minutes, which is 10:30.
        /// </summary>
        internal static DateTime GetTimeFromHeight(double yPosition, double startHour, double intervalHeight, double timeInterval, DateTime date)
        {
            double rowIndex = yPosition / intervalHeight;
            double minutes = rowIndex * timeInterval + TimeSpan.FromHours(startHour).TotalMinutes;
            date = date.Date.AddMinutes(minutes);
            return date;
        }

        /// <summary>
        /// Returns only the date under the pointer. The full content width is dates × intervals per
        /// day × interval width, so 3 dates of 24 intervals at 20 each span 1440. x 500 gives
        /// column 25 and date index 1. In right-to-left, x is measured back from that total width,
        /// and a result of zero or less returns null.
        /// </summary>
        internal static DateTime? GetTimelineSelectedDate(ISchedulerViewInfo schedulerInfo, List<DateTime> visibleDates, int intervalsPerDay, Point location, double drawingWidth)
        {
            double intervalWidth = SchedulerViewHelper.GetTimeIntervalSize(schedulerInfo.TimelineView.TimeIntervalWidth, schedulerInfo.View, drawingWidth, visibleDates.Count * intervalsPerDay);
            double xPos = schedulerInfo.IsRTLLayout ? visibleDates.Count * intervalsPerDay * intervalWidth - location.X : location.X;
            if ((!schedulerInfo.IsRTLLayout && visibleDates.Count * intervalsPerDay * intervalWidth < xPos) || (schedulerInfo.IsRTLLayout && xPos <= 0))
            {
                return null;
            }

            int columnIndex = (int)(xPos / intervalWidth);
            int dateIndex = columnIndex / intervalsPerDay;
            // A point exactly at the right end makes dateIndex equal Count, so it is clamped to
            // the last visible date.
            return dateIndex < visibleDates.Count ? visibleDates[dateIndex] : visibleDates[visibleDates.Count - 1];
        }

        /// <summary>
        /// Works like GetTimelineSelectedDate but also resolves the time of day. A negative y,
        /// meaning above the content, returns null.
        /// </summary>
        internal static DateTime? GetTimelineSelectedDateTime(double xPosition, double yPosition, SchedulerTimeSlotView timelineView, int intervalsPerDay, List<DateTime> visibleDates, double intervalWidth, bool isRTLLayout, List<SchedulerTimeRegion>? restrictedRegions = null, SchedulerResource? resource = null)
        {
            if (yPosition < 0)
            {
                return null;
            }

            xPosition = isRTLLayout ? visibleDates.Count * intervalsPerDay * intervalWidth - xPosition : xPosition;
            if ((!isRTLLayout && visibleDates.Count * intervalsPerDay * intervalWidth < xPosition) || (isRTLLayout && xPosition <= 0))
            {
                return null;
            }

            int columnIndex = (int)(xPosition / intervalWidth);
            int dateIndex = columnIndex / intervalsPerDay;
            DateTime selectedDate = dateIndex < visibleDates.Count ? visibleDates[dateIndex] : visibleDates.Last();
            // The remainder picks the slot within the day. Column 25 with 24 intervals per day
            // gives slot 1; with 60-minute intervals starting at hour 0 that is 01:00 on the
            // second visible date.
            int slotIndex = columnIndex % intervalsPerDay;
            double timeInterval = SchedulerViewHelper.GetTimeInterval(timelineView);
            double minutes = slotIndex * timeInterval + TimeSpan.FromHours(timelineView.StartHour).TotalMinutes;
            selectedDate = selectedDate.Date.AddMinutes(minutes);
            // A slot that overlaps a restricted region returns null, so restricted slots cannot be
            // selected.
            if (TimeRegionHelper.IsInteractionWithinTimeRegion(restrictedRegions, selectedDate, selectedDate.AddMinutes(timeInterval), resource))
            {
                return null;
            }

            return selectedDate;
        }

        /// <summary>
        /// Highlights one all-day column. A selection draws a 2-wide rounded outline 19 high at the
        /// top of the bounds, and a hover fills the column over the full bounds height.
        /// </summary>
        internal static void DrawAlldayCellHighlight(ICanvas canvas, RectF bounds, DateTime? date, ISchedulerViewInfo schedulerInfo, List<DateTime> visibleDates, bool isSelection, object resourceId = null, float layoutWidth = 0, float scrollOffset = 0)
        {
            if (!date.HasValue)
            {
                return;
            }

            float viewHeaderWidth = (float)SchedulerViewHelper.GetTimeRulerBasedViewHeaderWidth(schedulerInfo.DaysView.TimeRulerWidth, schedulerInfo.DaysView.NumberOfVisibleDays, schedulerInfo.View, schedulerInfo.DaysView.TimeRulerWidth);
            // With horizontal resources on desktop there is no header column to skip.
            viewHeaderWidth = SchedulerViewHelper.IsHorizontalResourceViewDesktop(schedulerInfo) ? 0 : viewHeaderWidth;
            CellSelectionStartXPosition(bounds, schedulerInfo, visibleDates, date.Value.Date, resourceId, out float colWidth, out float xPos, schedulerInfo.IsRTLLayout, viewHeaderWidth, layoutWidth);
            // CellSelectionStartXPosition measures columns from the left of the area after the
            // header. Left-to-right layouts add the header width back, while right-to-left layouts
            // keep the header on the right and need no shift.
            if (!schedulerInfo.IsRTLLayout)
            {
                xPos += viewHeaderWidth;
            }

            // The horizontal scroll offset moves the highlight along with the scrolled content.
            xPos -= scrollOffset;
            if (isSelection)
            {
                canvas.SaveState();
                float strokeWidth = 2;
                float cellHeight = 19;
                // The stroke color comes from the cell selection view's Stroke when that view
                // exists, and otherwise from SelectedCellBackground.
                if (schedulerInfo.CellSelectionView != null)
                {
                    canvas.StrokeColor = schedulerInfo.CellSelectionView.Stroke.BrushToColorConverter();
                }
                else
                {
                    canvas.StrokeColor = schedulerInfo.SelectedCellBackground.BrushToColorConverter();
                }

                canvas.StrokeSize = strokeWidth;
                // Half the stroke is inset on each side so the outline stays inside the column.
                canvas.DrawRoundedRectangle(xPos + (strokeWidth / 2), strokeWidth / 2, colWidth - strokeWidth, cellHeight - strokeWidth, 2);
                canvas.RestoreState();
            }
            else
            {
                canvas.SaveState();
                canvas.FillColor = schedulerInfo.SchedulerHoverColor != null ? schedulerInfo.SchedulerHoverColor : GetMouseHoverColor();
                canvas.FillRectangle(xPos, 0, colWidth, bounds.Height);
                canvas.RestoreState();
            }
        }

        /// <summary>
        /// Treats the view as a grid of 7 columns by the visible week count. With width 700, height
        /// 600 and 6 weeks each cell is 100 square, so (350, 250) gives row 2, column 3 and index
        /// 17. An index past the end is clamped to the last date.
        /// </summary>
        internal static DateTime? GetMonthViewSelectedDate(Point location, SchedulerMonthView monthView, bool allowAdjacentMonthDates, List<DateTime> visibleDates, double drawingWidth, double drawingHeight)
        {
            if (location.X < 0 || location.Y < 0)
            {
                return null;
            }

            int numberOfWeeks = monthView.GetNumberOfVisibleWeeks();
            int row = (int)(location.Y / (drawingHeight / numberOfWeeks));
            int column = (int)(location.X / (drawingWidth / 7));
            int index = (row * 7) + column;
            DateTime selectedDate = index < visibleDates.Count ? visibleDates[index] : visibleDates.Last();
            // The middle visible date stands for the current month. Adjacent-month dates return
            // null unless they are shown or allowAdjacentMonthDates is set.
            if (!SchedulerViewHelper.ShowLeadingAndTrailingDates(monthView) && !allowAdjacentMonthDates && selectedDate.Month != visibleDates[visibleDates.Count / 2].Month)
            {
                return null;
            }

            return selectedDate;
        }

        internal static DateTime? GetDaysViewHoverDate(Point location, List<DateTime> visibleDates, ISchedulerViewInfo schedulerInfo, double drawingWidth)
        {
            float timeRulerWidth = (float)schedulerInfo.DaysView.TimeRulerWidth;
            // There is no time ruler offset for horizontal resources on desktop or for a
            // single-day view. Otherwise this returns the same date as selection does, without any
            // time of day.
            timeRulerWidth = SchedulerViewHelper.IsHorizontalResourceViewDesktop(schedulerInfo) ? 0 : SchedulerViewHelper.IsSingleNumberOfDay(schedulerInfo.View, schedulerInfo.DaysView.NumberOfVisibleDays) ? 0 : timeRulerWidth;
            double xPos = schedulerInfo.IsRTLLayout ? drawingWidth - location.X - timeRulerWidth : location.X - timeRulerWidth;
            if (xPos < 0)
            {
                return null;
            }

            return DayViewSelectedDate(schedulerInfo, visibleDates, drawingWidth, timeRulerWidth, xPos);
        }

        /// <summary>
        /// Gives the column width and the column's left x, without any header offset, for a date
        /// and optionally a resource. A null date uses column 0, and a date that is not visible
        /// gets index -1 from FindIndex.
        /// </summary>
        internal static void CellSelectionStartXPosition(RectF drawingBounds, ISchedulerViewInfo schedulerInfo, List<DateTime> visibleDates, DateTime? selectionWithEndTime, object schedulerResourceId, out float colWidth, out float xPos, bool isRTLLayout, double viewerHeaderWidth = 0, float layoutWidth = 0)
        {
            System.DateTime? selectedDate = selectionWithEndTime;
            object selectedResourceId = schedulerResourceId;
            int columnCount = visibleDates.Count;
            int position = selectedDate.HasValue ? visibleDates.FindIndex((date) => date.Date == selectedDate.Value.Date) : 0;
            int totalColumns = columnCount;
            int column = position;
            double drawingWidth = drawingBounds.Width;
            // With horizontal resources there is one column per date and resource pair. For 3
            // dates and 2 resources, date index 1 with resource index 1 becomes column 1 * 3 + 1 =
            // 4 when grouped by resource, and 1 * 2 + 1 = 3 when grouped by date.
            if (SchedulerViewHelper.IsHorizontalResourceViewDesktop(schedulerInfo))
            {
                int resourcecColumnCount = schedulerInfo.SchedulerResources?.Count ?? 0;
                int resourcePosition = schedulerInfo.SchedulerResources?.FindIndex(r => r.Id.Equals(selectedResourceId)) ?? 0;
                totalColumns *= resourcecColumnCount;
                colWidth = (float)(drawingWidth - viewerHeaderWidth) / totalColumns;
                if (SchedulerViewHelper.IsResourceType(schedulerInfo))
                {
                    column = (resourcePosition * columnCount) + position;
                }
                else
                {
                    column = (position * resourcecColumnCount) + resourcePosition;
                }
            }
            else
            {
                colWidth = (float)(drawingBounds.Width - viewerHeaderWidth) / columnCount;
            }
            // Right-to-left mirrors the column, so column 0 of 6 becomes 5.
            if (isRTLLayout)
            {
                column = totalColumns - 1 - column;
            }
            xPos = column * colWidth;
        }

        /// <summary>
        /// The reverse of CellSelectionStartXPosition. With 3 dates, 2 resources and a 600-wide
        /// area each column is 100, so x 450 is column 4. Grouped by resource the date index is 4 %
        /// 3 = 1; grouped by date it is 4 / 2 = 2. An index past the end is clamped to the last
        /// date.
        /// </summary>
        private static DateTime DayViewSelectedDate(ISchedulerViewInfo schedulerInfo, List<DateTime> visibleDates, double drawingWidth, double viewHeaderWidth, double xPos)
        {
            double colWidth = (drawingWidth - viewHeaderWidth) / visibleDates.Count;
            int position;
            DateTime selectedDate;
            if (SchedulerViewHelper.IsHorizontalResourceViewDesktop(schedulerInfo))
            {
                int resourceCount = schedulerInfo.SchedulerResources != null ? schedulerInfo.SchedulerResources.Count : 0;
                colWidth /= resourceCount;
                if (SchedulerViewHelper.IsResourceType(schedulerInfo))
                {
                    int column = (int)(xPos / colWidth);
                    position = column % visibleDates.Count;
                }
                else
                {
                    int column = (int)(xPos / colWidth);
                    position = column / resourceCount;
                }
                selectedDate = position < visibleDates.Count ? visibleDates[position] : visibleDates.Last();
            }
            else
            {
                int column = (int)(xPos / colWidth);
                selectedDate = column < visibleDates.Count ? visibleDates[column] : visibleDates.Last();
            }
            return selectedDate;
        }

        /// <summary>
        /// Finds the selected cell's rectangle for month, vertical time-slot or timeline views,
        /// then fills and outlines it with the cell selection corner radius. When isMonthCell is
        /// false the colors are drawn at half alpha. The method returns without drawing when the
        /// settings object for the current view is null.
        /// </summary>
        private static void DrawCellSelectionView(ICanvas graphics, RectF parentBounds, ISchedulerViewInfo schedulerInfo, List<System.DateTime> visibleDates, DateTime? selectedValue, bool isMonthCell, int interval, object resourceRowId, double yPosition = 0, double height = 0)
        {
            System.DateTime? selectedDate = selectedValue;
            if (!selectedDate.HasValue)
            {
                return;
            }
            float x = 0;
            float y = 0;
            float colWidth = 0;
            float rowHeight = 0;
            bool isRTLLayout = schedulerInfo.IsRTLLayout;
            float stroke = (float)schedulerInfo.CellSelectionView.StrokeWidth;
            graphics.StrokeSize = stroke;
            if (schedulerInfo.CellSelectionView.Background != null || schedulerInfo.CellSelectionView.Stroke != null)
            {
                if (schedulerInfo.CellSelectionView.Background != null)
                {
                    Color selectedElement = schedulerInfo.CellSelectionView.Background.BrushToColorConverter();
                    graphics.FillColor = isMonthCell ? selectedElement : selectedElement.WithAlpha(0.5f);
                }
                if (schedulerInfo.CellSelectionView.Stroke != null)
                {
                    if (!schedulerInfo.CellSelectionView.Stroke.Equals(Microsoft.Maui.Controls.Brush.Transparent))
                    {
                        Color selectedElement = schedulerInfo.CellSelectionView.Stroke.BrushToColorConverter();
                        graphics.StrokeColor = isMonthCell ? selectedElement : selectedElement.WithAlpha(0.5f);
                    }
                }
            }
            else
            {
                // When neither Background nor Stroke is set, the SelectedCellBackground brush is
                // used as the outline color.
                Color selectedElement = schedulerInfo.SelectedCellBackground.BrushToColorConverter();
                graphics.StrokeColor = isMonthCell ? selectedElement : selectedElement.WithAlpha(0.5f);
            }

            if (schedulerInfo.View == SchedulerView.Month)
            {
                if (schedulerInfo.MonthView == null)
                {
                    return;
                }

                int daysCount = 7;
                colWidth = parentBounds.Width / daysCount;
                int numberOfWeek = schedulerInfo.MonthView.GetNumberOfVisibleWeeks();
                if (isMonthCell)
                {
                    // For month cells one unit is taken from the height before it is split into
                    // week rows.
                    parentBounds.Height -= 1;
                }

                rowHeight = parentBounds.Height / numberOfWeek;
                // The day offset from the first visible date gives the grid position. Offset 10
                // lands in row 1, column 3, and column 3 stays 3 when mirrored for right-to-left.
                int cellNumber = (int)(selectedDate.Value.Date - visibleDates.First().Date).TotalDays;
                x = (isRTLLayout ? daysCount - 1 - (cellNumber % daysCount) : cellNumber % daysCount) * colWidth;
                y = (cellNumber / daysCount) * rowHeight;
                // The month header offset is applied only when the cell is not flagged as a month
                // cell.
                if (!isMonthCell)
                {
                    float viewHeaderHeight = schedulerInfo.MonthView.NavigationDirection == SchedulerMonthNavigationDirection.Vertical ? 0 : SchedulerViewHelper.GetViewHeaderHeight(schedulerInfo.View, schedulerInfo.MonthView.ViewHeaderSettings.Height);
                    y += viewHeaderHeight;
                }
            }
            else if (SchedulerViewHelper.IsVerticalTimeSlotView(schedulerInfo.View))
            {
                if (schedulerInfo.DaysView == null)
                {
                    return;
                }

                // x comes from the shared column helper, and yPosition is then subtracted from it
                // as a horizontal offset. The row is the whole number of intervals since
                // StartHour, so 10:30 with start 9 and 30-minute intervals gives row 3.
                rowHeight = SchedulerViewHelper.GetTimeIntervalSize(schedulerInfo.DaysView.TimeIntervalHeight, schedulerInfo.View, parentBounds.Height, interval);
                SelectionHelper.CellSelectionStartXPosition(parentBounds, schedulerInfo, visibleDates, selectedDate, resourceRowId, out colWidth, out x, isRTLLayout, layoutWidth: (float)height);
                x -= (float)yPosition;
                double minutes = selectedDate.Value.TimeOfDay.TotalMinutes - TimeSpan.FromHours(schedulerInfo.DaysView.StartHour).TotalMinutes;
                int rowIndex = (int)(minutes / SchedulerViewHelper.GetTimeInterval(schedulerInfo.DaysView));
                y = (float)(rowIndex * rowHeight);
            }
            else
            {
                if (schedulerInfo.TimelineView == null)
                {
                    return;
                }

                colWidth = SchedulerViewHelper.GetTimeIntervalSize(schedulerInfo.TimelineView.TimeIntervalWidth, schedulerInfo.View, parentBounds.Width, visibleDates.Count * interval);
                // With resource rows, y is the sum of the heights of the rows above the matching
                // resource. A null resource id selects the first row at the top.
                if (ResourceViewHelper.CanShowResourceView(schedulerInfo) && schedulerInfo.ResourceHeightInfo != null)
                {
                    if (resourceRowId == null)
                    {
                        rowHeight = (float)schedulerInfo.ResourceHeightInfo.FirstOrDefault().Value;
                        y = 0;
                    }
                    else
                    {
                        foreach (KeyValuePair<object, double> info in schedulerInfo.ResourceHeightInfo)
                        {
                            if (info.Key.Equals(resourceRowId))
                            {
                                rowHeight = (float)info.Value;
                                break;
                            }

                            y += (float)info.Value;
                        }
                    }
                }
                else
                {
                    y = parentBounds.Y;
                    rowHeight = parentBounds.Height;
                }

                // In TimelineMonth each date is one column. In other timeline views interval is
                // the number of slots per day, so with 24 slots, date index 1, width 20 and 10:00
                // from start hour 0 in 60-minute slots, x = 480 + 200 = 680.
                int index = visibleDates.FindIndex((date) => date.Date == selectedDate.Value.Date);
                if (schedulerInfo.View == SchedulerView.TimelineMonth)
                {
                    x = (float)(index * colWidth);
                }
                else
                {
                    double minutes = selectedDate.Value.TimeOfDay.TotalMinutes - TimeSpan.FromHours(schedulerInfo.TimelineView.StartHour).TotalMinutes;
                    int columnIndex = (int)(minutes / SchedulerViewHelper.GetTimeInterval(schedulerInfo.TimelineView));
                    x = (float)(interval * index * colWidth) + (columnIndex * colWidth);
                }
                // Right-to-left mirrors the cell inside the parent width, so the cell's right edge
                // lands at Width - x.
                x = isRTLLayout ? parentBounds.Width - x - colWidth : x;
            }

            graphics.SaveState();
            // The rectangle is shrunk by half the stroke on each side so the outline stays within
            // the cell.
            RectF bounds = new RectF(x + (stroke / 2), y + (stroke / 2), colWidth - stroke, rowHeight - stroke);
            CornerRadius cornerRadius = schedulerInfo.CellSelectionView.CornerRadius;
            double roundRectTopLeft = cornerRadius.TopLeft;
            double roundRectTopRight = cornerRadius.TopRight;
            double roundRectBottomLeft = cornerRadius.BottomLeft;
            double roundRectBottomRight = cornerRadius.BottomRight;
            // The fill is drawn before the outline so the stroke stays visible on top. A
            // transparent stroke is skipped.
            if (schedulerInfo.CellSelectionView.Background != null || schedulerInfo.CellSelectionView.Stroke != null)
            {
                if (schedulerInfo.CellSelectionView.Background != null)
                {
                    Color selectedElement = schedulerInfo.CellSelectionView.Background.BrushToColorConverter();
                    graphics.FillColor = isMonthCell ? selectedElement : selectedElement.WithAlpha(0.5f);
                    graphics.FillRoundedRectangle(bounds, roundRectTopLeft, roundRectTopRight, roundRectBottomLeft, roundRectBottomRight);
                }
                if (schedulerInfo.CellSelectionView.Stroke != null)
                {
                    if (!schedulerInfo.CellSelectionView.Stroke.Equals(Microsoft.Maui.Controls.Brush.Transparent))
                    {
                        Color selectedElement = schedulerInfo.CellSelectionView.Stroke.BrushToColorConverter();
                        graphics.StrokeColor = isMonthCell ? selectedElement : selectedElement.WithAlpha(0.5f);
                        graphics.DrawRoundedRectangle(bounds, roundRectTopLeft, roundRectTopRight, roundRectBottomLeft, roundRectBottomRight);
                    }
                }
            }
            else
            {
                Color selectedElement = schedulerInfo.SelectedCellBackground.BrushToColorConverter();
                graphics.StrokeColor = isMonthCell ? selectedElement : selectedElement.WithAlpha(0.5f);
                graphics.DrawRoundedRectangle(bounds, roundRectTopLeft, roundRectTopRight, roundRectBottomLeft, roundRectBottomRight);
            }

            graphics.RestoreState();
        }
    }
}
