// Stand-in for Syncfusion.Maui.DataGrid: header rows above the column headers whose cells span
// several columns.
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.DataGrid
{
    /// <summary>
    /// A header row above the column headers.
    /// </summary>
    public class DataGridStackedHeaderRow : BindableObject
    {
        /// <summary>
        /// Gets the row's cells.
        /// </summary>
        public ObservableCollection<DataGridStackedColumn> Columns { get; } = new();
    }

    /// <summary>
    /// A stacked header cell over some columns.
    /// </summary>
    public class DataGridStackedColumn : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="ColumnMappingNames"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ColumnMappingNamesProperty =
            BindableProperty.Create(nameof(ColumnMappingNames), typeof(string), typeof(DataGridStackedColumn), null);

        /// <summary>
        /// Identifies the <see cref="MappingName"/> bindable property.
        /// </summary>
        public static readonly BindableProperty MappingNameProperty =
            BindableProperty.Create(nameof(MappingName), typeof(string), typeof(DataGridStackedColumn), null);

        /// <summary>
        /// Identifies the <see cref="Text"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(DataGridStackedColumn), null);

        /// <summary>
        /// Gets or sets the mapping names of the columns it spans, separated by commas.
        /// </summary>
        public string ColumnMappingNames
        {
            get => (string)this.GetValue(ColumnMappingNamesProperty);
            set => this.SetValue(ColumnMappingNamesProperty, value);
        }

        /// <summary>
        /// Gets or sets the cell's own name.
        /// </summary>
        public string MappingName
        {
            get => (string)this.GetValue(MappingNameProperty);
            set => this.SetValue(MappingNameProperty, value);
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }
    }
}
