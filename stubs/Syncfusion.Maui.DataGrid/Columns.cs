// Stand-in for Syncfusion.Maui.DataGrid: the grid's columns. A column maps a property of the items
// and formats its values for the cells; a template column builds its cells from a template, an
// unbound column computes its values from an expression over other properties.
using System.Collections.ObjectModel;
using System.Globalization;

namespace Syncfusion.Maui.DataGrid
{
    /// <summary>
    /// The columns of a grid.
    /// </summary>
    public class ColumnCollection : ObservableCollection<DataGridColumn>
    {
        /// <summary>
        /// Gets the column of a mapping name.
        /// </summary>
        /// <param name="mappingName">The mapping name.</param>
        /// <returns>The column, or null.</returns>
        public DataGridColumn? this[string mappingName] => this.FirstOrDefault(column => column.MappingName == mappingName);
    }

    /// <summary>
    /// A column of a grid.
    /// </summary>
    public abstract class DataGridColumn : BindableObject
    {
        /// <summary>Identifies the <see cref="MappingName"/> bindable property.</summary>
        public static readonly BindableProperty MappingNameProperty =
            BindableProperty.Create(nameof(MappingName), typeof(string), typeof(DataGridColumn), null);

        /// <summary>Identifies the <see cref="HeaderText"/> bindable property.</summary>
        public static readonly BindableProperty HeaderTextProperty =
            BindableProperty.Create(nameof(HeaderText), typeof(string), typeof(DataGridColumn), null);

        /// <summary>Identifies the <see cref="HeaderTextAlignment"/> bindable property.</summary>
        public static readonly BindableProperty HeaderTextAlignmentProperty =
            BindableProperty.Create(nameof(HeaderTextAlignment), typeof(TextAlignment), typeof(DataGridColumn), TextAlignment.Start);

        /// <summary>Identifies the <see cref="CellTextAlignment"/> bindable property.</summary>
        public static readonly BindableProperty CellTextAlignmentProperty =
            BindableProperty.Create(nameof(CellTextAlignment), typeof(TextAlignment), typeof(DataGridColumn), TextAlignment.Start);

        /// <summary>Identifies the <see cref="MinimumWidth"/> bindable property.</summary>
        public static readonly BindableProperty MinimumWidthProperty =
            BindableProperty.Create(nameof(MinimumWidth), typeof(double), typeof(DataGridColumn), 0d);

        /// <summary>Identifies the <see cref="MaximumWidth"/> bindable property.</summary>
        public static readonly BindableProperty MaximumWidthProperty =
            BindableProperty.Create(nameof(MaximumWidth), typeof(double), typeof(DataGridColumn), double.PositiveInfinity);

        /// <summary>Identifies the <see cref="ColumnWidthMode"/> bindable property.</summary>
        public static readonly BindableProperty ColumnWidthModeProperty =
            BindableProperty.Create(nameof(ColumnWidthMode), typeof(ColumnWidthMode), typeof(DataGridColumn), ColumnWidthMode.None);

        /// <summary>Identifies the <see cref="Format"/> bindable property.</summary>
        public static readonly BindableProperty FormatProperty =
            BindableProperty.Create(nameof(Format), typeof(string), typeof(DataGridColumn), null, defaultValueCreator: column => column is DataGridDateColumn ? "d" : null);

        /// <summary>Identifies the <see cref="Visible"/> bindable property.</summary>
        public static readonly BindableProperty VisibleProperty =
            BindableProperty.Create(nameof(Visible), typeof(bool), typeof(DataGridColumn), true);

        /// <summary>Identifies the <see cref="AllowSorting"/> bindable property.</summary>
        public static readonly BindableProperty AllowSortingProperty =
            BindableProperty.Create(nameof(AllowSorting), typeof(bool), typeof(DataGridColumn), true);

        /// <summary>Identifies the <see cref="CellStyle"/> bindable property.</summary>
        public static readonly BindableProperty CellStyleProperty =
            BindableProperty.Create(nameof(CellStyle), typeof(Style), typeof(DataGridColumn), null);

        /// <summary>Identifies the <see cref="HeaderStyle"/> bindable property.</summary>
        public static readonly BindableProperty HeaderStyleProperty =
            BindableProperty.Create(nameof(HeaderStyle), typeof(Style), typeof(DataGridColumn), null);

        /// <summary>Identifies the <see cref="HeaderTemplate"/> bindable property.</summary>
        public static readonly BindableProperty HeaderTemplateProperty =
            BindableProperty.Create(nameof(HeaderTemplate), typeof(DataTemplate), typeof(DataGridColumn), null);

        /// <summary>Gets or sets the property of the items that the column shows.</summary>
        public string MappingName
        {
            get => (string)this.GetValue(MappingNameProperty);
            set => this.SetValue(MappingNameProperty, value);
        }

        /// <summary>Gets or sets the header's text; the mapping name when not set.</summary>
        public string HeaderText
        {
            get => (string)this.GetValue(HeaderTextProperty);
            set => this.SetValue(HeaderTextProperty, value);
        }

        /// <summary>Gets or sets the alignment of the header's text.</summary>
        public TextAlignment HeaderTextAlignment
        {
            get => (TextAlignment)this.GetValue(HeaderTextAlignmentProperty);
            set => this.SetValue(HeaderTextAlignmentProperty, value);
        }

        /// <summary>Gets or sets the alignment of the cells' text.</summary>
        public TextAlignment CellTextAlignment
        {
            get => (TextAlignment)this.GetValue(CellTextAlignmentProperty);
            set => this.SetValue(CellTextAlignmentProperty, value);
        }

        /// <summary>Gets or sets the smallest width.</summary>
        public double MinimumWidth
        {
            get => (double)this.GetValue(MinimumWidthProperty);
            set => this.SetValue(MinimumWidthProperty, value);
        }

        /// <summary>Gets or sets the largest width.</summary>
        public double MaximumWidth
        {
            get => (double)this.GetValue(MaximumWidthProperty);
            set => this.SetValue(MaximumWidthProperty, value);
        }

        /// <summary>Gets or sets how the column's width is found.</summary>
        public ColumnWidthMode ColumnWidthMode
        {
            get => (ColumnWidthMode)this.GetValue(ColumnWidthModeProperty);
            set => this.SetValue(ColumnWidthModeProperty, value);
        }

        /// <summary>Gets or sets the format of the cells' values ("C", "D", "N0" ...).</summary>
        public string Format
        {
            get => (string)this.GetValue(FormatProperty);
            set => this.SetValue(FormatProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the column is shown.</summary>
        public bool Visible
        {
            get => (bool)this.GetValue(VisibleProperty);
            set => this.SetValue(VisibleProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether tapping the header sorts by the column.</summary>
        public bool AllowSorting
        {
            get => (bool)this.GetValue(AllowSortingProperty);
            set => this.SetValue(AllowSortingProperty, value);
        }

        /// <summary>Gets or sets the style of the column's cells.</summary>
        public Style CellStyle
        {
            get => (Style)this.GetValue(CellStyleProperty);
            set => this.SetValue(CellStyleProperty, value);
        }

        /// <summary>Gets or sets the style of the column's header cell.</summary>
        public Style HeaderStyle
        {
            get => (Style)this.GetValue(HeaderStyleProperty);
            set => this.SetValue(HeaderStyleProperty, value);
        }

        /// <summary>Gets or sets the template of the header cell's content.</summary>
        public DataTemplate HeaderTemplate
        {
            get => (DataTemplate)this.GetValue(HeaderTemplateProperty);
            set => this.SetValue(HeaderTemplateProperty, value);
        }

        /// <summary>
        /// Gets the width the grid gives the column: its default column width within the
        /// column's minimum and maximum, as no layout measures texts here. Not a number until
        /// the column is shown.
        /// </summary>
        public double ActualWidth { get; internal set; } = double.NaN;

        /// <summary>
        /// Gets the kind of the column's cells.
        /// </summary>
        public abstract string CellType { get; }

        /// <summary>
        /// Gets the text that a cell shows for a value, by <see cref="Format"/>.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The text, or null for no value.</returns>
        public object? GetFormattedValue(object? value)
        {
            return value is IFormattable formattable && this.Format != null ? formattable.ToString(this.Format, CultureInfo.CurrentCulture) : value?.ToString();
        }
    }

    /// <summary>A column of texts.</summary>
    public class DataGridTextColumn : DataGridColumn
    {
        /// <inheritdoc/>
        public override string CellType => "TextView";
    }

    /// <summary>A column of numbers.</summary>
    public class DataGridNumericColumn : DataGridColumn
    {
        /// <inheritdoc/>
        public override string CellType => "Numeric";
    }

    /// <summary>A column of dates; the short date format unless a format is set.</summary>
    public class DataGridDateColumn : DataGridColumn
    {
        /// <inheritdoc/>
        public override string CellType => "DateTime";
    }

    /// <summary>A column of check boxes.</summary>
    public class DataGridCheckBoxColumn : DataGridColumn
    {
        /// <inheritdoc/>
        public override string CellType => "CheckBox";
    }

    /// <summary>A column of images.</summary>
    public class DataGridImageColumn : DataGridColumn
    {
        /// <inheritdoc/>
        public override string CellType => "Image";
    }

    /// <summary>A column whose cells are built from a template bound to the row's item.</summary>
    public class DataGridTemplateColumn : DataGridColumn
    {
        /// <summary>Identifies the <see cref="CellTemplate"/> bindable property.</summary>
        public static readonly BindableProperty CellTemplateProperty =
            BindableProperty.Create(nameof(CellTemplate), typeof(DataTemplate), typeof(DataGridTemplateColumn), null);

        /// <summary>Gets or sets the template of the cells' content.</summary>
        public DataTemplate CellTemplate
        {
            get => (DataTemplate)this.GetValue(CellTemplateProperty);
            set => this.SetValue(CellTemplateProperty, value);
        }

        /// <inheritdoc/>
        public override string CellType => "Template";
    }

    /// <summary>A column whose values are computed from an expression over other properties.</summary>
    public class DataGridUnboundColumn : DataGridColumn
    {
        /// <summary>Identifies the <see cref="Expression"/> bindable property.</summary>
        public static readonly BindableProperty ExpressionProperty =
            BindableProperty.Create(nameof(Expression), typeof(string), typeof(DataGridUnboundColumn), null);

        /// <summary>Gets or sets the expression, such as "QS1+QS2+QS3", over the item's properties.</summary>
        public string Expression
        {
            get => (string)this.GetValue(ExpressionProperty);
            set => this.SetValue(ExpressionProperty, value);
        }

        /// <inheritdoc/>
        public override string CellType => "Unbound";
    }
}
