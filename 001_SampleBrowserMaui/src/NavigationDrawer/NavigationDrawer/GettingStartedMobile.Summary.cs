using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.NavigationDrawer;

namespace SampleBrowser.Maui.NavigationDrawer.NavigationDrawer
{
    /// <summary>
    /// Represents a mobile view for the Getting Started section of the Navigation Drawer.
    /// </summary>
    public partial class GettingStartedMobile : SampleView
    {

    }
}
