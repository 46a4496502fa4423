using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// A grid view for selecting table dimensions in the rich text editor.
    /// </summary>
    internal class TableSelectionGrid : Grid, ITouchListener
    {
        private Label dimensionLabel;
        /// <summary>
        /// These constants must match the popup's 3 × 10 layout of 18-unit rows and columns.
        /// FindCellAtPosition turns pointer coordinates into cells using these numbers.
        /// </summary>
        private const int MaxRows = 3;
        private const int MaxColumns = 10;
        private const int CellWidth = 18;
        private const int CellHeight = 18;
        private List<TableSelectionCell> cells = new List<TableSelectionCell>();
        private int selectedRows = 1;
        private int selectedColumns = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableSelectionGrid"/> class.
        /// </summary>
        internal TableSelectionGrid()
        {
            // Pressed and Moved events from the pointer drive the live highlight. Taps are handled
            // separately by each cell's gesture recognizer.
            this.AddTouchListener(this);
        }

        /// <summary>
        /// Sets the list of cell boxes for the grid.
        /// </summary>
        /// <param name="cellBoxes">The list of cell boxes.</param>
        internal void SetCells(List<TableSelectionCell> cellBoxes)
        {
            cells = cellBoxes;
        }

        /// <summary>
        /// Sets the dimension label for displaying selected dimensions.
        /// </summary>
        /// <param name="label">The label to use.</param>
        internal void SetDimensionLabel(Label label)
        {
            dimensionLabel = label;
        }

        /// <summary>
        /// Handles touch events for cell selection.
        /// </summary>
        /// <param name="e">The pointer event arguments.</param>
        public void OnTouch(Syncfusion.Maui.Core.Internals.PointerEventArgs e)
        {
            if (e.Action == PointerActions.Pressed || e.Action == PointerActions.Moved)
            {
                var position = e.GetPosition(this);
                if (position != null)
                {
                    var cell = FindCellAtPosition(position.Value.X, position.Value.Y);
                    if (cell != null && cell.BindingContext is Tuple<int, int> cellSelection)
                    {
                        selectedRows = cellSelection.Item1;
                        selectedColumns = cellSelection.Item2;
                        UpdateCellHighlights();
                    }
                }
            }
            else if (e.Action == PointerActions.Exited || e.Action == PointerActions.Entered)
            {
                // Entering or leaving the grid resets the highlight to 1 × 1, so a stale selection
                // is not left showing.
                ClearAllHighlights();
            }
        }

        private TableSelectionCell FindCellAtPosition(double x, double y)
        {
            // Integer division maps a point to its cell. For example, x 40 and y 20 give column 2
            // and row 1. Points outside the grid return null and leave the selection unchanged.
            int row = (int)(y / CellHeight);
            int col = (int)(x / CellWidth);

            if (row >= 0 && row < MaxRows && col >= 0 && col < MaxColumns)
            {
                return cells.FirstOrDefault(c => Grid.GetRow(c) == row && Grid.GetColumn(c) == col);
            }
            return null;
        }

        /// <summary>
        /// Updates the highlight state of all cells and the dimension label.
        /// </summary>
        internal void UpdateCellHighlights()
        {
            foreach (var cell in cells)
            {
                var cellDim = cell.BindingContext as Tuple<int, int>;
                if (cellDim != null)
                {
                    // Every cell at or above and to the left of the chosen one lights up. Choosing
                    // 2 × 3 lights 6 cells.
                    bool shouldBeHighlighted = cellDim.Item1 <= selectedRows && cellDim.Item2 <= selectedColumns;
                    cell.IsHighlighted = shouldBeHighlighted;
                }
            }

            if (dimensionLabel != null)
                dimensionLabel.Text = $"{selectedRows} × {selectedColumns} {SfRichTextEditorResources.GetLocalizedString("TableDimensions")}";
        }

        /// <summary>
        /// Clears all highlights and resets the grid to its initial state.
        /// </summary>
        internal void ClearAllHighlights()
        {
            foreach (var cell in cells)
            {
                cell.IsHighlighted = false;
            }
            // The reset state matches the one set up at construction: only the top-left cell is
            // lit, and the label reads 1 × 1.
            var firstCell = cells.FirstOrDefault(c => Grid.GetRow(c) == 0 && Grid.GetColumn(c) == 0);
            if (firstCell != null)
            {
                firstCell.IsHighlighted = true;
            }
            if (dimensionLabel != null)
                dimensionLabel.Text = "1 × 1 " + SfRichTextEditorResources.GetLocalizedString("TableDimensions");
        }
    }
}
