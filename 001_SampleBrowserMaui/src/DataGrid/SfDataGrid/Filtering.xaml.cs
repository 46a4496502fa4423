/*
 * Code-behind whose page content comes entirely from its compiled XAML markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataGrid;


namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Filtering : SampleView
    {
        public Filtering()
        {
            // Named XAML elements stay null until this runs.
            InitializeComponent();
        }
    }
}
