/*
 * Code-behind for a sample view whose content is declared entirely in its paired XAML file.
 */
using Syncfusion.Maui.DataGrid;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.DataSource.Extensions;
using System.Diagnostics.Metrics;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Syncfusion.Maui.DataGrid.Exporting;
using Syncfusion.Maui.DataGrid.Helper;
namespace SampleBrowser.Maui.DockLayout.SfDockLayout;



public partial class MailBox : SampleBrowser.Maui.Base.SampleView
{

    public MailBox()
    {
        // Builds the XAML-declared elements, which stay null until this call runs.
        InitializeComponent();
    }
}
