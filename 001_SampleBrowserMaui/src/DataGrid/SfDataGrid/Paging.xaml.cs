/*
 * Sample view whose constructor only loads its XAML-defined layout and adds no logic.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.DataGrid;
using Syncfusion.Maui.Inputs;
using static Syncfusion.Maui.DataGrid.DataPager.SfDataPager;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    public partial class Paging : SampleView
    {
        public Paging()
        {
            // Builds the controls declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
