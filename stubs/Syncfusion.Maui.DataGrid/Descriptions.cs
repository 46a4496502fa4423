// Stand-in for Syncfusion.Maui.DataGrid: the sort and group descriptions that a grid's view
// applies, and the grid's summary rows.
using System.Collections.ObjectModel;
using System.ComponentModel;
using Syncfusion.Maui.Data;

namespace Syncfusion.Maui.DataGrid
{
    /// <summary>
    /// A column that the grid sorts by.
    /// </summary>
    public class SortColumnDescription : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="ColumnName"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ColumnNameProperty =
            BindableProperty.Create(nameof(ColumnName), typeof(string), typeof(SortColumnDescription), null);

        /// <summary>
        /// Identifies the <see cref="SortDirection"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SortDirectionProperty =
            BindableProperty.Create(nameof(SortDirection), typeof(ListSortDirection), typeof(SortColumnDescription), ListSortDirection.Ascending);

        /// <summary>
        /// Gets or sets the mapping name of the column.
        /// </summary>
        public string ColumnName
        {
            get => (string)this.GetValue(ColumnNameProperty);
            set => this.SetValue(ColumnNameProperty, value);
        }

        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        public ListSortDirection SortDirection
        {
            get => (ListSortDirection)this.GetValue(SortDirectionProperty);
            set => this.SetValue(SortDirectionProperty, value);
        }
    }

    /// <summary>
    /// A column that the grid groups by.
    /// </summary>
    public class GroupColumnDescription : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="ColumnName"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ColumnNameProperty =
            BindableProperty.Create(nameof(ColumnName), typeof(string), typeof(GroupColumnDescription), null);

        /// <summary>
        /// Gets or sets the mapping name of the column.
        /// </summary>
        public string ColumnName
        {
            get => (string)this.GetValue(ColumnNameProperty);
            set => this.SetValue(ColumnNameProperty, value);
        }
    }

    /// <summary>
    /// Where a table summary row stands.
    /// </summary>
    public enum SummaryRowPosition
    {
        /// <summary>Above the records.</summary>
        Top,

        /// <summary>Below the records.</summary>
        Bottom,
    }

    /// <summary>
    /// A summary row: below each group's records, or, as <see cref="DataGridTableSummaryRow"/>,
    /// over all records.
    /// </summary>
    public class DataGridSummaryRow : BindableObject, ISummaryRow
    {
        /// <summary>
        /// Identifies the <see cref="Title"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(DataGridSummaryRow), null);

        /// <summary>
        /// Identifies the <see cref="ShowSummaryInRow"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowSummaryInRowProperty =
            BindableProperty.Create(nameof(ShowSummaryInRow), typeof(bool), typeof(DataGridSummaryRow), true);

        /// <summary>
        /// Gets or sets the title; "{Name}" stands for the text of the summary column of that name.
        /// </summary>
        public string Title
        {
            get => (string)this.GetValue(TitleProperty);
            set => this.SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the title is shown across the row rather than
        /// a text under each summarized column.
        /// </summary>
        public bool ShowSummaryInRow
        {
            get => (bool)this.GetValue(ShowSummaryInRowProperty);
            set => this.SetValue(ShowSummaryInRowProperty, value);
        }

        /// <summary>
        /// Gets the summary columns.
        /// </summary>
        public ObservableCollection<ISummaryColumn> SummaryColumns { get; } = new();
    }

    /// <summary>
    /// A summary row over all records, above or below them.
    /// </summary>
    public class DataGridTableSummaryRow : DataGridSummaryRow
    {
        /// <summary>
        /// Identifies the <see cref="Position"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(SummaryRowPosition), typeof(DataGridTableSummaryRow), SummaryRowPosition.Top);

        /// <summary>
        /// Gets or sets where the row stands.
        /// </summary>
        public SummaryRowPosition Position
        {
            get => (SummaryRowPosition)this.GetValue(PositionProperty);
            set => this.SetValue(PositionProperty, value);
        }
    }

    /// <summary>
    /// A summary of one column's values.
    /// </summary>
    public class DataGridSummaryColumn : BindableObject, ISummaryColumn
    {
        /// <summary>
        /// Identifies the <see cref="Name"/> bindable property.
        /// </summary>
        public static readonly BindableProperty NameProperty =
            BindableProperty.Create(nameof(Name), typeof(string), typeof(DataGridSummaryColumn), null);

        /// <summary>
        /// Identifies the <see cref="MappingName"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MappingNameProperty =
            BindableProperty.Create(nameof(MappingName), typeof(string), typeof(DataGridSummaryColumn), null);

        /// <summary>
        /// Identifies the <see cref="Format"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FormatProperty =
            BindableProperty.Create(nameof(Format), typeof(string), typeof(DataGridSummaryColumn), "{Count}");

        /// <summary>
        /// Identifies the <see cref="SummaryType"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SummaryTypeProperty =
            BindableProperty.Create(nameof(SummaryType), typeof(SummaryType), typeof(DataGridSummaryColumn), SummaryType.CountAggregate);

        /// <summary>
        /// Gets or sets the name by which a row's title refers to it.
        /// </summary>
        public string Name
        {
            get => (string)this.GetValue(NameProperty);
            set => this.SetValue(NameProperty, value);
        }

        /// <summary>
        /// Gets or sets the mapping name of the summarized column.
        /// </summary>
        public string MappingName
        {
            get => (string)this.GetValue(MappingNameProperty);
            set => this.SetValue(MappingNameProperty, value);
        }

        /// <summary>
        /// Gets or sets the text format: "{Sum:C0}" stands for the sum in currency format.
        /// </summary>
        public string Format
        {
            get => (string)this.GetValue(FormatProperty);
            set => this.SetValue(FormatProperty, value);
        }

        /// <summary>
        /// Gets or sets how the values are aggregated.
        /// </summary>
        public SummaryType SummaryType
        {
            get => (SummaryType)this.GetValue(SummaryTypeProperty);
            set => this.SetValue(SummaryTypeProperty, value);
        }
    }
}
