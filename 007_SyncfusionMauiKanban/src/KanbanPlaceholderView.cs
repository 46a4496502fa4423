using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// Shows where a dragged card would land, in its column's placeholder style. As a card slot it
    /// is a dashed box the size of the card; as the category choice it covers a column that holds
    /// more than one category with one dashed box a category, and a drop picks the category whose
    /// box holds the point. Drags over it go to the board's drag controller.
    /// </summary>
    internal class KanbanPlaceholderView : SfView
    {
        #region Fields

        /// <summary>
        /// The gap around each category's box in the category choice.
        /// </summary>
        private const float CategoryPadding = 8;

        private readonly bool isCategoryChoice;

        private WeakReference<ICardViewInfo>? cardViewInfo;

        private KanbanColumn? actualColumn;

        #endregion

        #region Constructor

        internal KanbanPlaceholderView(ICardViewInfo? cardViewInfo, bool isCategoryChoice)
        {
            IgnoreSafeArea = true;
            CardViewInfo = cardViewInfo;
            this.isCategoryChoice = isCategoryChoice;
            DrawingOrder = DrawingOrder.AboveContent;
            var dropGesture = new DropGestureRecognizer { AllowDrop = true };
            dropGesture.DragOver += (sender, e) => CardViewInfo?.DragAndDropController?.ProcessOnDragOver(this, e);
            dropGesture.DragLeave += (sender, e) => CardViewInfo?.DragAndDropController?.ProcessOnDragLeave(this, e);
            dropGesture.Drop += (sender, e) => CardViewInfo?.DragAndDropController?.ProcessOnDrop(this, e);
            GestureRecognizers.Add(dropGesture);
        }

        #endregion

        #region Properties

        internal ICardViewInfo? CardViewInfo
        {
            get { return cardViewInfo != null && cardViewInfo.TryGetTarget(out var target) ? target : null; }
            set => cardViewInfo = value == null ? null : new WeakReference<ICardViewInfo>(value);
        }

        /// <summary>
        /// Gets or sets the column whose placeholder style and categories are shown.
        /// </summary>
        internal KanbanColumn? ActualColumn
        {
            get => actualColumn;
            set
            {
                actualColumn = value;
                InvalidateDrawable();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the category whose box in the category choice holds the point, or an empty text
        /// when none does.
        /// </summary>
        internal string GetCategory(Point point)
        {
            if (!isCategoryChoice || ActualColumn?.Categories == null || ActualColumn.Categories.Count == 0)
            {
                return string.Empty;
            }

            return KanbanHelper.GetCategoryText(ActualColumn, point, Width, Height, CategoryPadding);
        }

        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            var style = ActualColumn?.PlaceholderStyle ?? new KanbanPlaceholderStyle();
            canvas.SaveState();
            if (style.SelectionIndicatorStroke is SolidColorBrush stroke)
            {
                canvas.StrokeColor = stroke.Color;
            }

            canvas.StrokeDashPattern = new float[] { 4, 4 };
            var categories = ActualColumn?.Categories;
            if (!isCategoryChoice || categories == null || categories.Count == 0)
            {
                canvas.SetFillPaint(style.Background, dirtyRect);
                canvas.FillRoundedRectangle(dirtyRect, 8);
                canvas.DrawRoundedRectangle(dirtyRect, 8);
            }
            else
            {
                // The same boxes that GetCategoryText hit-tests: equal heights, padded all round.
                var itemHeight = (dirtyRect.Height - ((categories.Count + 1) * CategoryPadding)) / categories.Count;
                var textStyle = style.SelectionIndicatorTextStyle ?? new KanbanTextStyle();
                for (var i = 0; i < categories.Count; i++)
                {
                    var rect = new RectF(dirtyRect.X + CategoryPadding, dirtyRect.Y + (i * (itemHeight + CategoryPadding)) + CategoryPadding, dirtyRect.Width - (2 * CategoryPadding), itemHeight);
                    canvas.SetFillPaint(style.SelectionIndicatorBackground, rect);
                    canvas.FillRoundedRectangle(rect, 8);
                    canvas.DrawRoundedRectangle(rect, 8);
                    canvas.DrawText(categories[i]?.ToString() ?? string.Empty, rect, HorizontalAlignment.Center, VerticalAlignment.Center, textStyle);
                }
            }

            canvas.RestoreState();
        }

        #endregion
    }
}
