/*
 * Code-behind for a sample view whose layout is declared in XAML.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using SampleBrowser.Maui.Base;

namespace  SampleBrowser.Maui.DockLayout.SfDockLayout
{
   public partial class ManagementTool : SampleView
    {
        public ManagementTool()
        {
            // Builds the XAML-declared controls; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
