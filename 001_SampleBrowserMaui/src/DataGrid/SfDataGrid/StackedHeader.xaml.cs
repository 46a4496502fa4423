/*
 * A sample page whose content comes entirely from its paired XAML markup.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    public partial class StackedHeader : SampleView
    {
        public StackedHeader()
        {
            // Builds the page's controls from that markup.
            InitializeComponent();
        }
    }
}
