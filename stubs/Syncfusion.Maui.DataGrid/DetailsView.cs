// Stand-in for Syncfusion.Maui.DataGrid: what a record's details view shows when it is expanded:
// a template, or a child grid of the record's related items.
namespace Syncfusion.Maui.DataGrid
{
    /// <summary>
    /// How a details view's height is found.
    /// </summary>
    public enum DataGridDetailsViewHeightMode
    {
        /// <summary>The row height.</summary>
        Fixed,

        /// <summary>The height of its content.</summary>
        Auto,
    }

    /// <summary>
    /// What a record's details view shows.
    /// </summary>
    public abstract class ViewDefinition : BindableObject
    {
    }

    /// <summary>
    /// A details view that shows a template; its binding context is the record, so the template
    /// binds to "Data.Property".
    /// </summary>
    public class TemplateViewDefinition : ViewDefinition
    {
        /// <summary>
        /// Identifies the <see cref="RowTemplate"/> bindable property.
        /// </summary>
        public static readonly BindableProperty RowTemplateProperty =
            BindableProperty.Create(nameof(RowTemplate), typeof(DataTemplate), typeof(TemplateViewDefinition), null);

        /// <summary>
        /// Identifies the <see cref="HeightMode"/> bindable property.
        /// </summary>
        public static readonly BindableProperty HeightModeProperty =
            BindableProperty.Create(nameof(HeightMode), typeof(DataGridDetailsViewHeightMode), typeof(TemplateViewDefinition), DataGridDetailsViewHeightMode.Fixed);

        /// <summary>
        /// Gets or sets the template.
        /// </summary>
        public DataTemplate RowTemplate
        {
            get => (DataTemplate)this.GetValue(RowTemplateProperty);
            set => this.SetValue(RowTemplateProperty, value);
        }

        /// <summary>
        /// Gets or sets how the view's height is found.
        /// </summary>
        public DataGridDetailsViewHeightMode HeightMode
        {
            get => (DataGridDetailsViewHeightMode)this.GetValue(HeightModeProperty);
            set => this.SetValue(HeightModeProperty, value);
        }
    }

    /// <summary>
    /// A details view that shows a child grid of the items in a property of the record.
    /// </summary>
    public class DataGridViewDefinition : ViewDefinition
    {
        /// <summary>
        /// Identifies the <see cref="RelationalColumn"/> bindable property.
        /// </summary>
        public static readonly BindableProperty RelationalColumnProperty =
            BindableProperty.Create(nameof(RelationalColumn), typeof(string), typeof(DataGridViewDefinition), null);

        /// <summary>
        /// Identifies the <see cref="DataGrid"/> bindable property.
        /// </summary>
        public static readonly BindableProperty DataGridProperty =
            BindableProperty.Create(nameof(DataGrid), typeof(SfDataGrid), typeof(DataGridViewDefinition), null);

        /// <summary>
        /// Gets or sets the property of the record that holds the child items.
        /// </summary>
        public string RelationalColumn
        {
            get => (string)this.GetValue(RelationalColumnProperty);
            set => this.SetValue(RelationalColumnProperty, value);
        }

        /// <summary>
        /// Gets or sets the grid whose columns and settings the child grids take.
        /// </summary>
        public SfDataGrid DataGrid
        {
            get => (SfDataGrid)this.GetValue(DataGridProperty);
            set => this.SetValue(DataGridProperty, value);
        }
    }
}
