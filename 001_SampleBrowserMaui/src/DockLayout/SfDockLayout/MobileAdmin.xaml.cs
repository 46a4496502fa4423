/*
 * Sample view whose UI is built from its companion XAML by InitializeComponent.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.DockLayout.SfDockLayout;

public partial class MobileAdmin : SampleView
{
    public MobileAdmin()
    {
        InitializeComponent();
    }
}
