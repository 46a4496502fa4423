using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    /// <summary>
    /// The selection sample; the grid, its view model and the selection options are declared in
    /// the XAML, and SelectionBehavior applies the options.
    /// </summary>
    public partial class Selection : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Selection"/> class.
        /// </summary>
        public Selection()
        {
            InitializeComponent();
        }
    }
}
