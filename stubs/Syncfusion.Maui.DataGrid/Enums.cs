// Stand-in for Syncfusion.Maui.DataGrid: the grid's option values.
namespace Syncfusion.Maui.DataGrid
{
    /// <summary>
    /// Whether the grid makes columns of its own from the items.
    /// </summary>
    public enum AutoGenerateColumnsMode
    {
        /// <summary>The grid makes no columns; they come from <see cref="SfDataGrid.Columns"/>.</summary>
        None,
    }

    /// <summary>
    /// How column widths are found.
    /// </summary>
    public enum ColumnWidthMode
    {
        /// <summary>Columns keep their widths.</summary>
        None,

        /// <summary>Columns share the grid's width.</summary>
        Fill,

        /// <summary>Columns fit their header and cell texts.</summary>
        Auto,

        /// <summary>Columns fit their cell texts.</summary>
        FitByCell,
    }

    /// <summary>
    /// How tapping headers sorts.
    /// </summary>
    public enum DataGridSortingMode
    {
        /// <summary>Tapping a header does not sort.</summary>
        None,

        /// <summary>A tapped header's column becomes the one sort key.</summary>
        Single,

        /// <summary>A tapped header's column is added as a further sort key.</summary>
        Multiple,
    }

    /// <summary>
    /// How many columns the grid groups by.
    /// </summary>
    public enum DataGridGroupingMode
    {
        /// <summary>One column.</summary>
        Single,

        /// <summary>Several columns.</summary>
        Multiple,
    }

    /// <summary>
    /// How tapping rows selects.
    /// </summary>
    public enum DataGridSelectionMode
    {
        /// <summary>Nothing is selected.</summary>
        None,

        /// <summary>One row; tapping another moves the selection.</summary>
        Single,

        /// <summary>One row; tapping it again clears the selection.</summary>
        SingleDeselect,

        /// <summary>Any rows; tapping a row adds or removes it.</summary>
        Multiple,
    }

    /// <summary>
    /// What a tap selects.
    /// </summary>
    public enum DataGridSelectionUnit
    {
        /// <summary>The row.</summary>
        Row,

        /// <summary>The cell, shown by its row's selection.</summary>
        Cell,
    }

    /// <summary>
    /// What the current item moves by.
    /// </summary>
    public enum DataGridNavigationMode
    {
        /// <summary>By row.</summary>
        Row,

        /// <summary>By cell.</summary>
        Cell,
    }

    /// <summary>
    /// Which lines are drawn between cells.
    /// </summary>
    public enum GridLinesVisibility
    {
        /// <summary>Lines between rows.</summary>
        Horizontal,

        /// <summary>Lines between columns.</summary>
        Vertical,

        /// <summary>Both.</summary>
        Both,

        /// <summary>None.</summary>
        None,
    }
}
