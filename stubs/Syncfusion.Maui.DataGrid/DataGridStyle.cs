// Stand-in for Syncfusion.Maui.DataGrid: the grid's colours, which exporting copies when asked to
// apply the grid's style.
namespace Syncfusion.Maui.DataGrid
{
    /// <summary>
    /// The colours of a grid's rows.
    /// </summary>
    public class DataGridStyle : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="AlternateRowBackground"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AlternateRowBackgroundProperty =
            BindableProperty.Create(nameof(AlternateRowBackground), typeof(Brush), typeof(DataGridStyle), new SolidColorBrush(Colors.White));

        /// <summary>
        /// Gets or sets the background of every alternate record row.
        /// </summary>
        public Brush AlternateRowBackground
        {
            get => (Brush)this.GetValue(AlternateRowBackgroundProperty);
            set => this.SetValue(AlternateRowBackgroundProperty, value);
        }

        /// <summary>Gets or sets the background of record rows.</summary>
        public Brush RowBackground { get; set; } = new SolidColorBrush(Colors.White);

        /// <summary>Gets or sets the text colour of record rows.</summary>
        public Color RowTextColor { get; set; } = Color.FromArgb("#1C1B1F");

        /// <summary>Gets or sets the colour of the lines between cells.</summary>
        public Color GridLineColor { get; set; } = Color.FromArgb("#CAC4D0");

        /// <summary>Gets or sets the background of the header row.</summary>
        public Brush HeaderRowBackground { get; set; } = new SolidColorBrush(Colors.White);

        /// <summary>Gets or sets the text colour of the header row.</summary>
        public Color HeaderRowTextColor { get; set; } = Color.FromArgb("#1C1B1F");

        /// <summary>Gets or sets the background of stacked header rows.</summary>
        public Brush StackedHeaderRowBackground { get; set; } = new SolidColorBrush(Colors.White);

        /// <summary>Gets or sets the text colour of stacked header rows.</summary>
        public Color StackedHeaderRowTextColor { get; set; } = Color.FromArgb("#1C1B1F");

        /// <summary>Gets or sets the background of group caption rows.</summary>
        public Brush CaptionSummaryRowBackground { get; set; } = new SolidColorBrush(Color.FromArgb("#F7F2FB"));

        /// <summary>Gets or sets the text colour of group caption rows.</summary>
        public Color CaptionSummaryRowTextColor { get; set; } = Color.FromArgb("#1C1B1F");

        /// <summary>Gets or sets the background of group summary rows.</summary>
        public Brush GroupSummaryRowBackground { get; set; } = new SolidColorBrush(Color.FromArgb("#F7F2FB"));

        /// <summary>Gets or sets the text colour of group summary rows.</summary>
        public Color GroupSummaryRowTextColor { get; set; } = Color.FromArgb("#1C1B1F");

        /// <summary>Gets or sets the background of table summary rows.</summary>
        public Brush TableSummaryRowBackground { get; set; } = new SolidColorBrush(Color.FromArgb("#F7F2FB"));

        /// <summary>Gets or sets the background of unbound rows.</summary>
        public Brush UnboundRowBackground { get; set; } = new SolidColorBrush(Colors.White);

        /// <summary>Gets or sets the text colour of unbound rows.</summary>
        public Color UnboundRowTextColor { get; set; } = Color.FromArgb("#1C1B1F");

        /// <summary>
        /// Gets a value indicating whether alternate rows have a background of their own.
        /// </summary>
        /// <returns>True when <see cref="AlternateRowBackground"/> was set.</returns>
        public bool IsAlternateRowBackground() => this.IsSet(AlternateRowBackgroundProperty);
    }
}
