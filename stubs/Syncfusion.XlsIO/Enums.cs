// Stand-in for Syncfusion.XlsIO: the option values of workbooks, ranges and styles.
namespace Syncfusion.XlsIO
{
    /// <summary>The file format of a workbook.</summary>
    public enum ExcelVersion
    {
        /// <summary>An Office Open XML workbook (.xlsx).</summary>
        Xlsx,
    }

    /// <summary>A cell's horizontal alignment.</summary>
    public enum ExcelHAlign
    {
        /// <summary>Left.</summary>
        HAlignLeft,

        /// <summary>Centre.</summary>
        HAlignCenter,

        /// <summary>Right.</summary>
        HAlignRight,
    }

    /// <summary>A cell's vertical alignment.</summary>
    public enum ExcelVAlign
    {
        /// <summary>Centre.</summary>
        VAlignCenter,
    }

    /// <summary>A border's line.</summary>
    public enum ExcelLineStyle
    {
        /// <summary>No line.</summary>
        None,

        /// <summary>A thin line.</summary>
        Thin,
    }

    /// <summary>A border of a cell.</summary>
    public enum ExcelBordersIndex
    {
        /// <summary>The diagonal from top left to bottom right.</summary>
        DiagonalDown,

        /// <summary>The diagonal from bottom left to top right.</summary>
        DiagonalUp,
    }

    /// <summary>A font's underline.</summary>
    public enum ExcelUnderline
    {
        /// <summary>None.</summary>
        None,

        /// <summary>A single line.</summary>
        Single,
    }

    /// <summary>What an outline groups.</summary>
    public enum ExcelGroupBy
    {
        /// <summary>Rows.</summary>
        ByRows,
    }

    /// <summary>A check box's state.</summary>
    public enum ExcelCheckState
    {
        /// <summary>Not checked.</summary>
        Unchecked,

        /// <summary>Checked.</summary>
        Checked,
    }
}
