#if !MACCATALYST

using global::Syncfusion.Maui.Core;
using global::Syncfusion.Maui.Inputs;
using global::Syncfusion.Maui.ListView;
using global::Syncfusion.Maui.ListView.Helpers;

using SampleBrowser.Maui.Base;

using Grid = Microsoft.Maui.Controls.Grid;
using Label = Microsoft.Maui.Controls.Label;

namespace SampleBrowser.Maui.NavigationDrawer.NavigationDrawer
{
    public partial class GettingStartedMobile : SampleView
    {
        public GettingStartedMobile()
        {
            InitializeComponent();
        }
    }
}
#endif
