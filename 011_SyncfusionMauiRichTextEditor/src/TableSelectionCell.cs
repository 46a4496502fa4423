namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// A graphics view representing a cell in a table selection grid, supporting highlight states and color changes.
    /// </summary>
    internal class TableSelectionCell : GraphicsView
    {
        /// <summary>
        /// Identifies the <see cref="IsHighlighted"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty IsHighlightedProperty =
            BindableProperty.Create(nameof(IsHighlighted), typeof(bool), typeof(TableSelectionCell), false,
            propertyChanged: OnIsHighlightedChanged);

        /// <summary>
        /// Identifies the <see cref="HighlightedCellColor"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty HighlightedCellColorProperty =
            BindableProperty.Create(nameof(HighlightedCellColor), typeof(Color), typeof(TableSelectionCell),
            Color.FromArgb("#6750A4"), propertyChanged: OnHighlightedCellColorChanged);

        /// <summary>
        /// Identifies the <see cref="NormalCellColor"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty NormalCellColorProperty =
            BindableProperty.Create(nameof(NormalCellColor), typeof(Color), typeof(TableSelectionCell),
            Color.FromArgb("#CAC4D0"), propertyChanged: OnNormalCellColorChanged);

        /// <summary>
        /// Gets or sets a value indicating whether the cell is highlighted.
        /// </summary>
        internal bool IsHighlighted
        {
            // Setting this value triggers a redraw through OnIsHighlightedChanged. The drawable
            // reads it to choose between the highlighted and normal colour.
            get { return (bool)GetValue(IsHighlightedProperty); }
            set { SetValue(IsHighlightedProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color to use when the cell is highlighted.
        /// </summary>
        internal Color HighlightedCellColor
        {
            get { return (Color)GetValue(HighlightedCellColorProperty); }
            set { SetValue(HighlightedCellColorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the color to use when the cell is not highlighted.
        /// </summary>
        internal Color NormalCellColor
        {
            get { return (Color)GetValue(NormalCellColorProperty); }
            set { SetValue(NormalCellColorProperty, value); }
        }

        /// <summary>
        /// The drawable reads the colours at draw time, so any colour change needs Invalidate to
        /// show on screen.
        /// </summary>
        private static void OnHighlightedCellColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TableSelectionCell cell)
            {
                cell.Invalidate();
            }
        }

        private static void OnNormalCellColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TableSelectionCell cell)
            {
                cell.Invalidate();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TableSelectionCell"/> class.
        /// </summary>
        internal TableSelectionCell()
        {
            // The drawable holds this cell and reads its properties on every draw.
            Drawable = new TableCellBoxDrawable(this);
            WidthRequest = 16;
            HeightRequest = 16;
            Margin = new Thickness(0);
        }

        private static void OnIsHighlightedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is TableSelectionCell cell)
            {
                cell.Invalidate();
            }
        }

    }

    /// <summary>
    /// Drawable for a table cell box, used for highlight and normal states.
    /// </summary>
    internal class TableCellBoxDrawable : IDrawable
    {
        private readonly TableSelectionCell _box;

        internal TableCellBoxDrawable(TableSelectionCell box)
        {
            _box = box;
        }

        /// <summary>
        /// Draws the cell on the given canvas, using the appropriate border color.
        /// </summary>
        /// <param name="canvas">The canvas to draw on.</param>
        /// <param name="dirtyRect">The dirty rectangle to redraw.</param>
        public void Draw(ICanvas canvas, RectF dirtyRect)
        {
            // Only the border colour changes with state. The cell body is always transparent.
            var borderColor = _box.IsHighlighted ? _box.HighlightedCellColor : _box.NormalCellColor;

            canvas.FillColor = Colors.Transparent;
            canvas.FillRectangle(0, 0, dirtyRect.Width, dirtyRect.Height);
            canvas.StrokeColor = borderColor;
            canvas.StrokeSize = 1;

            // The rectangle is offset by half a pixel so the 1-wide stroke falls on whole pixels.
            // On a 16 × 16 cell the border spans 0.5 to 15.5. Cells 1 pixel or smaller get no
            // border.
            if (dirtyRect.Width > 1 && dirtyRect.Height > 1)
            {
                canvas.DrawRectangle(0.5f, 0.5f, dirtyRect.Width - 1, dirtyRect.Height - 1);
            }
        }
    }
}
