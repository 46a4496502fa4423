/*
 * Code-behind for a sample view whose constructor only loads its XAML-declared content.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.DataGrid;
using Microsoft.Maui.Controls;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    public partial class Sorting : SampleView
    {
        public Sorting()
        {
            // Builds the controls declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
