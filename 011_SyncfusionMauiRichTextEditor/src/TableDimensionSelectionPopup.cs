/*
 * Shows a compact popup with a 3-row by 10-column grid of cells for picking table dimensions, plus
 * a button for typing them in by hand. Each cell stores its 1-based (row, column) pair as its
 * BindingContext. The TableSelectionGrid reads that pair on press or move to highlight the
 * rectangle and update the "r × c" label. Tapping a cell closes the popup, raises TableSelected
 * with that pair and resets the grid to 1×1. The manual button closes this popup and opens a
 * TableDimensionInputPopup, which is created once and reused. That popup's TableSelected is
 * re-raised from here.
 */
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Popup;
using Syncfusion.Maui.RichTextEditor;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// A popup for selecting table dimensions in a rich text editor.
    /// </summary>
    internal class TableDimensionSelectionPopup : SfPopup
    {
        private TableSelectionGrid tableGrid;
        private Label dimensionLabel;
        /// <summary>
        /// These limits must match TableSelectionGrid's own MaxRows and MaxColumns. The grid's hit
        /// test checks against its constants, not these.
        /// </summary>
        private const int MaxRows = 3;
        private const int MaxColumns = 10;
        private readonly List<TableSelectionCell> cells = new List<TableSelectionCell>();
        /// <summary>
        /// Holds the last tapped dimensions. Only CellSelection_Tapped writes them.
        /// </summary>
        private int selectedRows = 1;
        private int selectedColumns = 1;
        /// <summary>
        /// Created lazily on the first manual-input request, then reused for every later request.
        /// </summary>
        private TableDimensionInputPopup _tableDimensionInputPopup;
        private WeakReference<SfRichTextEditor> _editorRef;

        /// <summary>
        /// Occurs when table dimensions are selected.
        /// </summary>
        internal event EventHandler<TableSelectionEventArgs> TableSelected;

        /// <summary>
        /// Initializes a new instance of the <see cref="TableDimensionSelectionPopup"/> class.
        /// </summary>

        internal TableDimensionSelectionPopup(WeakReference<SfRichTextEditor> editorRef)
        {
            // Must be assigned before CreateTemplate, which uses it for the cell color bindings
            // and the toolbar color bindings.
            _editorRef = editorRef;
            ConfigurePopupProperties();
            CreateTemplate();
        }

        private void ConfigurePopupProperties()
        {
            WidthRequest = 210;
            HeightRequest = 188;
            AutoSizeMode = PopupAutoSizeMode.Both;
            ShowHeader = false;
            ShowFooter = false;
            ShowOverlayAlways = false;
            PopupStyle = new PopupStyle { HasShadow = true, CornerRadius = 4 };
        }

        private void CreateTemplate()
        {
            var content = new StackLayout { Spacing = 14, Margin = new Thickness(2) };

            dimensionLabel = new Label
            {
                Text = "1 × 1 " + SfRichTextEditorResources.GetLocalizedString("TableDimensions"),
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 14, 0, 0)
            };
            content.Add(dimensionLabel);

            tableGrid = new TableSelectionGrid { HorizontalOptions = LayoutOptions.Center };
            // Every track is 18 units, matching CellWidth and CellHeight in TableSelectionGrid.
            // Its FindCellAtPosition divides the pointer position by 18, so x=40, y=20 maps to
            // column 2, row 1.
            for (int r = 0; r < MaxRows; r++)
            {
                tableGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(18) });
            }
            for (int c = 0; c < MaxColumns; c++)
            {
                tableGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(18) });
            }

            for (int row = 0; row < MaxRows; row++)
            {
                for (int col = 0; col < MaxColumns; col++)
                {
                    // A 16-unit cell inside an 18-unit track leaves a 2-unit gap between boxes.
                    var cell = new TableSelectionCell
                    {
                        WidthRequest = 16,
                        HeightRequest = 16,
                        Margin = new Thickness(0),
                        IsHighlighted = false
                    };
                    // The colors are bound only while the editor is alive. Otherwise the cell
                    // keeps its default highlighted and normal colors.
                    if (_editorRef != null && _editorRef.TryGetTarget(out SfRichTextEditor editor))
                    {
                        cell.SetBinding(
                   TableSelectionCell.HighlightedCellColorProperty,
                   new Binding(nameof(SfRichTextEditor.TableCellSelectionColor), source: editor));

                        cell.SetBinding(
                        TableSelectionCell.NormalCellColorProperty,
                        new Binding(nameof(SfRichTextEditor.TableCellColor), source: editor));
                    }

                    // Store the dimension values in BindingContext for the tap gesture
                    cell.BindingContext = new Tuple<int, int>(row + 1, col + 1);
                    var tapGesture = new TapGestureRecognizer();
                    tapGesture.Tapped -= CellSelection_Tapped;
                    tapGesture.Tapped += CellSelection_Tapped;
                    cell.GestureRecognizers.Add(tapGesture);

                    // Grid positions are 0-based, while the BindingContext pair is 1-based. Row 0,
                    // column 0 carries (1, 1).
                    Grid.SetRow(cell, row);
                    Grid.SetColumn(cell, col);
                    tableGrid.Add(cell);
                    cells.Add(cell);
                }
            }

            // Initialize first cell as highlighted
            var firstCell = cells.FirstOrDefault(c => Grid.GetRow(c) == 0 && Grid.GetColumn(c) == 0);
            if (firstCell != null)
            {
                firstCell.IsHighlighted = true;
            }

            // The grid keeps this same list instance, so its highlight updates and resets act on
            // these cells.
            tableGrid.SetCells(cells);
            // The grid rewrites this label as the pointer moves, for example "2 × 4" plus the
            // localized suffix.
            tableGrid.SetDimensionLabel(dimensionLabel);
            content.Add(tableGrid);

            var separator = new BoxView { HeightRequest = 1, Margin = new Thickness(14, 0) };
            content.Add(separator);

            var insertIcon = CreateLabel("\uE7AF", 18, "MauiMaterialAssets");
            var insertLabel = CreateLabel(SfRichTextEditorResources.GetLocalizedString("InsertTable"), 14);
            // With toolbar settings available, the dimension label, icon and insert text follow
            // the toolbar's TextColor, and the separator follows SeparatorColor. Without them, the
            // separator has no bound color.
            if (_editorRef != null && _editorRef.TryGetTarget(out var editors) && editors.ToolbarSettings != null)
            {
                dimensionLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(RichTextEditorToolbarSettings.TextColor), source: editors.ToolbarSettings));
                separator.SetBinding(BoxView.ColorProperty, new Binding(nameof(RichTextEditorToolbarSettings.SeparatorColor), source: editors.ToolbarSettings));
                insertIcon.SetBinding(Label.TextColorProperty, new Binding(nameof(RichTextEditorToolbarSettings.TextColor), source: editors.ToolbarSettings));
                insertLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(RichTextEditorToolbarSettings.TextColor), source: editors.ToolbarSettings));
            }

            insertLabel.Margin = new Thickness(0, 12);
            var manualTableContent = new HorizontalStackLayout { Children = { insertIcon, insertLabel }, Spacing = 10, HorizontalOptions = LayoutOptions.Center };
            // The touch manager wraps the icon and text so the whole row acts as one clickable
            // button.
            var manualTableButton = new TouchManager { Children = { manualTableContent }, Margin = new Thickness(14, 0) };
            manualTableButton.Clicked -= ShowManualDimensionInput;
            manualTableButton.Clicked += ShowManualDimensionInput;
            content.Add(manualTableButton);

            // The template returns the single content tree built above, which holds the grid and
            // cells stored in the fields.
            ContentTemplate = new DataTemplate(() => content);
        }

        /// <summary>
        /// Builds a centered label with a transparent background and a dynamic-resource text color.
        /// The font family is applied only when a non-empty family is given.
        /// </summary>
        private Label CreateLabel(string text, double fontSize, string fontfamily = null)
        {
            var label = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Text = text,
                FontSize = fontSize,
                Background = Colors.Transparent,
            };
            label.SetDynamicResource(Label.TextColorProperty, "SfRichTextToolbarTableCellHighlightColor");
            if (!string.IsNullOrEmpty(fontfamily))
                label.FontFamily = fontfamily;
            return label;
        }

        /// <summary>
        /// Reads the tapped cell's pair. Tapping grid row 1, column 3 carries (2, 4), which closes
        /// the popup and raises TableSelected(2, 4). The grid's highlights then reset to the 1×1
        /// state, ready for the next opening.
        /// </summary>
        private void CellSelection_Tapped(object sender, TappedEventArgs e)
        {
            if (sender is TableSelectionCell cell && cell.BindingContext is Tuple<int, int> cellSelection)
            {
                selectedRows = cellSelection.Item1;
                selectedColumns = cellSelection.Item2;
                this.IsOpen = false;
                TableSelected?.Invoke(this, new TableSelectionEventArgs(selectedRows, selectedColumns));
                if (tableGrid != null)
                    tableGrid.ClearAllHighlights();
            }
        }

        /// <summary>
        /// Closes this popup before opening the input popup, so the two are not shown together.
        /// </summary>
        private void ShowManualDimensionInput(object sender, EventArgs e)
        {
            if (_tableDimensionInputPopup == null)
            {
                // The input popup shares the same weak editor reference, so its hint colors follow
                // the same toolbar settings.
                _tableDimensionInputPopup = new TableDimensionInputPopup(_editorRef);
                _tableDimensionInputPopup.TableSelected -= TableDimensionInputPopup_TableSelected;
                _tableDimensionInputPopup.TableSelected += TableDimensionInputPopup_TableSelected;
            }

            IsOpen = false;
            _tableDimensionInputPopup.IsOpen = true;
        }

        /// <summary>
        /// Re-raises with the input popup as the sender, so subscribers here also get dimensions
        /// typed by hand.
        /// </summary>
        private void TableDimensionInputPopup_TableSelected(object sender, TableSelectionEventArgs e)
        {
            TableSelected?.Invoke(sender, e);
        }
    }
}
