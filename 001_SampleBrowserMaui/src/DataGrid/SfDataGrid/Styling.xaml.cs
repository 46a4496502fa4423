/*
 * Sample page code-behind whose only work is loading its XAML-declared content.
 */
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.DataGrid;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.DataSource.Extensions;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Core;


namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    public partial class Styling : SampleView
    {
        public Styling()
        {
            // Without this call the XAML-declared controls are never created.
            InitializeComponent();
        }
    }
}
