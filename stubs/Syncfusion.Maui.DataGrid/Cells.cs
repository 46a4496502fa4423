// Stand-in for Syncfusion.Maui.DataGrid: the row and cell views that a grid builds for its rows.
// They hold the texts and template content the grid computes, take the styles the samples set,
// and pass taps on to the grid; nothing draws them.
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.DataGrid
{
    /// <summary>
    /// A row of cells.
    /// </summary>
    public class DataGridRow : HorizontalStackLayout
    {
        /// <summary>
        /// Gets the item of a record row; null for other rows.
        /// </summary>
        public object? RowData { get; internal set; }

        /// <summary>
        /// Gets or sets the unbound row that the row shows.
        /// </summary>
        internal DataGridUnboundRow? UnboundRow { get; set; }
    }

    /// <summary>
    /// The row of column headers.
    /// </summary>
    public class DataGridHeaderRow : DataGridRow
    {
    }

    /// <summary>
    /// A cell of a record row; the other cells derive from it.
    /// </summary>
    public class DataGridCell : ContentView, ITapGestureListener
    {
        /// <summary>Identifies the <see cref="Text"/> bindable property.</summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(DataGridCell), null);

        /// <summary>Identifies the <see cref="FontSize"/> bindable property.</summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(DataGridCell), 14d);

        /// <summary>Identifies the <see cref="FontFamily"/> bindable property.</summary>
        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(DataGridCell), null);

        private Action? tapped;

        /// <summary>Gets or sets the text the cell shows.</summary>
        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        /// <summary>Gets or sets the size of the text.</summary>
        public double FontSize
        {
            get => (double)this.GetValue(FontSizeProperty);
            set => this.SetValue(FontSizeProperty, value);
        }

        /// <summary>Gets or sets the font of the text.</summary>
        public string FontFamily
        {
            get => (string)this.GetValue(FontFamilyProperty);
            set => this.SetValue(FontFamilyProperty, value);
        }

        /// <summary>
        /// Sets what a tap on the cell does.
        /// </summary>
        internal Action Tapped
        {
            set
            {
                this.tapped = value;
                this.AddGestureListener(this);
            }
        }

        /// <inheritdoc/>
        void ITapGestureListener.OnTap(TapEventArgs e) => this.tapped?.Invoke();
    }

    /// <summary>A column header cell; tapping it sorts.</summary>
    public class DataGridHeaderCell : DataGridCell
    {
    }

    /// <summary>A cell of a stacked header row.</summary>
    public class DataGridStackedHeaderCell : DataGridCell
    {
        /// <summary>Identifies the <see cref="TextAlignment"/> bindable property.</summary>
        public static readonly BindableProperty TextAlignmentProperty =
            BindableProperty.Create(nameof(TextAlignment), typeof(TextAlignment), typeof(DataGridStackedHeaderCell), TextAlignment.Center);

        /// <summary>Gets or sets the alignment of the text.</summary>
        public TextAlignment TextAlignment
        {
            get => (TextAlignment)this.GetValue(TextAlignmentProperty);
            set => this.SetValue(TextAlignmentProperty, value);
        }
    }

    /// <summary>A group's caption cell; tapping it expands or collapses the group.</summary>
    public class DataGridCaptionSummaryCell : DataGridCell
    {
    }

    /// <summary>A cell of a group summary row.</summary>
    public class DataGridGroupSummaryCell : DataGridCell
    {
    }

    /// <summary>A cell of a table summary row.</summary>
    public class DataGridTableSummaryCell : DataGridCell
    {
    }

    /// <summary>A cell of an unbound row.</summary>
    public class DataGridUnboundRowCell : DataGridCell
    {
    }
}
