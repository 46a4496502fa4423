/*
 * Draws the header of an expanded column in one of two ways: it hosts a view built from the
 * board's header template, or it paints the column title followed by InfoText itself. In both
 * cases the error bar strip runs along the bottom. The board and the column are held through weak
 * references, so each member reads them into a local once and copes with null.
 * UpdateColumnHeaderLayout builds the template view only while none exists, so a changed template
 * needs RemoveColumnHeaderTemplateView first. Measuring clamps the height to the board's header
 * height limits, and a tap sets the column's IsExpanded to false.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// The header of an expanded column: the board's header template bound to the column, or,
    /// without a template, the column's title and its card count with the limits that are set,
    /// drawn on the header style. The error bar runs along its bottom. A tap collapses the column.
    /// </summary>
    internal class ColumnHeaderView : SfView, ITapGestureListener
    {
        #region Fields

        /// <summary>
        /// The gap before the title, between the title and the info text, and after the info text;
        /// OnDraw takes three of them off the info text's width.
        /// </summary>
        private const double TextPadding = 12;

        /// <summary>
        /// Weak, so this view does not keep the board alive; the getter returns null once the
        /// target is collected or after Dispose.
        /// </summary>
        private WeakReference<IKanbanInfo>? kanbanInfo;

        /// <summary>
        /// Weak for the same reason; every member that uses the column tolerates a null getter
        /// result.
        /// </summary>
        private WeakReference<KanbanColumn>? kanbanColumn;

        /// <summary>
        /// Null when OnDraw paints the default header; once set, OnDraw draws only the error bar
        /// and MeasureContent sizes the header by this view.
        /// </summary>
        private View? templateView;

        #endregion

        #region Constructor

        internal ColumnHeaderView(IKanbanInfo kanbanInfo, KanbanColumn kanbanColumn)
        {
            IgnoreSafeArea = true;
            // The two references are set before UpdateColumnHeaderLayout runs, because that method
            // reads both to build the template view.
            KanbanInfo = kanbanInfo;
            KanbanColumn = kanbanColumn;
            // Painting below the content keeps the OnDraw output under a template view child, so
            // the template is drawn on top.
            DrawingOrder = DrawingOrder.BelowContent;
            this.AddGestureListener(this);
            UpdateColumnHeaderLayout();
        }

        #endregion

        #region Properties

        internal IKanbanInfo? KanbanInfo
        {
            get { return kanbanInfo != null && kanbanInfo.TryGetTarget(out var target) ? target : null; }
            set => kanbanInfo = value == null ? null : new WeakReference<IKanbanInfo>(value);
        }

        internal KanbanColumn? KanbanColumn
        {
            get { return kanbanColumn != null && kanbanColumn.TryGetTarget(out var target) ? target : null; }
            set => kanbanColumn = value == null ? null : new WeakReference<KanbanColumn>(value);
        }

        /// <summary>
        /// Gets the text drawn beside the title: the card count, then the minimum and maximum
        /// limits where they are set, for example "3 | Min 1 | Max 5".
        /// </summary>
        internal string InfoText
        {
            get
            {
                // Read once into a local, since a later read of the weak reference could return
                // null.
                var column = KanbanColumn;
                if (column == null)
                {
                    return string.Empty;
                }

                var text = column.ItemsCount.ToString();
                // A negative MinimumLimit leaves out the Min part, and a MaximumLimit of
                // int.MaxValue leaves out the Max part. For example, 3 cards with MinimumLimit 1
                // and MaximumLimit int.MaxValue give "3 | Min 1".
                if (column.MinimumLimit >= 0)
                {
                    text += " | Min " + column.MinimumLimit;
                }

                if (column.MaximumLimit != int.MaxValue)
                {
                    text += " | Max " + column.MaximumLimit;
                }

                return text;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Stores the count on the column and redraws, because OnDraw reads ItemsCount through
        /// InfoText at draw time. The redraw happens even when the column is gone.
        /// </summary>
        internal void UpdateColumnItemsCount(int count)
        {
            if (KanbanColumn != null)
            {
                KanbanColumn.ItemsCount = count;
            }

            InvalidateDrawable();
        }

        /// <summary>
        /// Builds the template view when the board has a header template and none is shown yet; a
        /// template selector picks the template by the column.
        /// </summary>
        internal void UpdateColumnHeaderLayout()
        {
            var info = KanbanInfo;
            var column = KanbanColumn;
            var template = info?.HeaderTemplate;
            // The templateView check keeps a second call from adding another child. Without a
            // template, the method only invalidates measure and drawing.
            if (info != null && column != null && template != null && templateView == null)
            {
                if (template is DataTemplateSelector selector)
                {
                    // The selector receives the column as the item and this header as the
                    // container.
                    template = selector.SelectTemplate(column, this);
                }

                // The column and the board's right-to-left flag are handed to the helper that
                // builds the template view.
                templateView = KanbanHelper.CreateTemplateView(template, column, info.IsRTL);
                Children.Add(templateView);
            }

            // Both invalidations are needed because gaining a template changes the height rule and
            // what OnDraw paints.
            InvalidateMeasure();
            InvalidateDrawable();
        }

        internal void RemoveColumnHeaderTemplateView()
        {
            if (templateView == null)
            {
                return;
            }

            Children.Remove(templateView);
            // Clearing the field lets the next UpdateColumnHeaderLayout build a new view, and lets
            // OnDraw paint the default header.
            templateView = null;
        }

        internal void UpdateColumnHeaderHeight()
        {
            InvalidateMeasure();
        }

        internal void InvalidateDrawableView()
        {
            InvalidateDrawable();
        }

        internal void Dispose()
        {
            this.RemoveGestureListener(this);
            RemoveColumnHeaderTemplateView();
            // Once the references are cleared, the getters return null, so later draws return
            // early and taps do nothing.
            KanbanInfo = null;
            KanbanColumn = null;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The height lies between the board's minimum and maximum header heights; a template's
        /// header adds the error bar below the template, which the expanded column does for the
        /// default header.
        /// </summary>
        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            // An unbounded width falls back to the board's column width, or 0 when the board is
            // gone.
            var width = double.IsFinite(widthConstraint) ? widthConstraint : KanbanInfo?.InternalColumnWidth ?? 0;
            var minimum = KanbanInfo?.MinimumHeaderHeight ?? 0;
            // The maximum is raised to at least the minimum, because Math.Clamp throws when its
            // minimum exceeds its maximum.
            var maximum = Math.Max(minimum, KanbanInfo?.MaximumHeaderHeight ?? minimum);
            // Without a template the height starts at 0 and is lifted to the minimum. With a
            // template measured at 30, minimum 40, maximum 60 and a bar height of 4, the result is
            // 40 + 4 = 44.
            var height = templateView?.Measure(width, maximum).Height ?? 0;
            height = Math.Clamp(height, minimum, maximum);
            if (templateView != null)
            {
                // The bar's height is added only for a template header.
                height += KanbanColumn?.ErrorBarSettings?.Height ?? 0;
            }

            return new Size(width, height);
        }

        protected override Size ArrangeContent(Rect bounds)
        {
            var barHeight = KanbanColumn?.ErrorBarSettings?.Height ?? 0;
            // The template gets the space above the bar. Math.Max keeps its height from going
            // negative when the bar is taller than the bounds.
            templateView?.Arrange(new Rect(0, 0, bounds.Width, Math.Max(0, bounds.Height - barHeight)));
            return bounds.Size;
        }

        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            var column = KanbanColumn;
            if (column == null)
            {
                return;
            }

            // Saving and restoring the state keeps the fill paint set here from reaching later
            // drawing on the same canvas.
            canvas.SaveState();
            var settings = column.ErrorBarSettings;
            var barHeight = (float)(settings?.Height ?? 0);
            var headerStyle = column.Kanban?.HeaderStyle;
            if (templateView == null && headerStyle != null)
            {
                // The text area stops above the bar, so the header background does not cover it.
                var textRect = new RectF(dirtyRect.X, dirtyRect.Y, dirtyRect.Width, dirtyRect.Height - barHeight);
                canvas.SetFillPaint(headerStyle.HeaderBackground, textRect);
                canvas.FillRectangle(textRect);
                var titleStyle = new KanbanTextStyle { TextColor = headerStyle.TitleTextColor, FontSize = headerStyle.FontSize, FontFamily = headerStyle.FontFamily };
                var infoStyle = new KanbanTextStyle { TextColor = headerStyle.InfoTextColor, FontSize = headerStyle.FontSize, FontFamily = headerStyle.FontFamily };
                var title = column.Title ?? string.Empty;
                // The title's width is measured so the info text can start after it. With a width
                // of 200 and a title of 80, the info text starts at x + 104 and is 200 - 36 - 80 =
                // 84 wide.
                var titleWidth = title.Measure(titleStyle).Width;
                canvas.DrawText(title, new Rect(textRect.X + TextPadding, textRect.Y, titleWidth, textRect.Height), HorizontalAlignment.Left, VerticalAlignment.Center, titleStyle);
                canvas.DrawText(InfoText, new Rect(textRect.X + (2 * TextPadding) + titleWidth, textRect.Y, Math.Max(0, textRect.Width - (3 * TextPadding) - titleWidth), textRect.Height), HorizontalAlignment.Left, VerticalAlignment.Center, infoStyle);
            }

            // The bar is painted for both header kinds, at the bottom of the dirty rectangle, only
            // when a fill is set and its height is above zero.
            if (settings?.Fill != null && barHeight > 0)
            {
                var barRect = new RectF(dirtyRect.X, dirtyRect.Bottom - barHeight, dirtyRect.Width, barHeight);
                canvas.SetFillPaint(settings.Fill, barRect);
                canvas.FillRectangle(barRect);
            }

            canvas.RestoreState();
        }

        void ITapGestureListener.OnTap(TapEventArgs e)
        {
            // A tap only collapses the column; the collapsed strip in KanbanColumnView handles the
            // tap that expands it again.
            if (KanbanColumn != null)
            {
                KanbanColumn.IsExpanded = false;
            }
        }

        #endregion
    }
}
