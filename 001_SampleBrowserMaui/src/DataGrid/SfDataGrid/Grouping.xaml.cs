/*
 * A sample page whose constructor only builds its XAML-declared interface.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.DataGrid;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid;

public partial class Grouping : SampleView
{
    public Grouping()
    {
        // Named elements from the markup exist only after this call.
        InitializeComponent();
    }
}
