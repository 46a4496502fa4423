/*
 * Sample view whose layout comes from its paired XAML markup.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    public partial class UnboundViews : SampleView
    {
        public UnboundViews()
        {
            // Builds the XAML-declared controls; without it the page stays empty.
            InitializeComponent();
        }
    }
}
