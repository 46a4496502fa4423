/*
 * Code-behind for a data grid sample page whose constructor only loads the layout declared in its
 * paired XAML, adding no logic beyond the SampleView base.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataGrid;
using Syncfusion.Maui.Themes;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base.Converters;
using Microsoft.Maui.Controls.Shapes;

namespace SampleBrowser.Maui.DataGrid.SfDataGrid
{
    public partial class GettingStarted : SampleView
    {
        #region Constructor

        public GettingStarted()
        {
             // Builds the XAML-declared controls; any code added to this constructor that uses
             // named elements must come after this call.
             this.InitializeComponent();
        }
        #endregion
    }
}
