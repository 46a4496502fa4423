/*
 * Code-behind for a sample page whose constructor only loads the layout declared in its paired
 * XAML.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Colors = Microsoft.Maui.Graphics.Colors;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Buttons.SfSegmentedControl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GettingStartedMobileUI : SampleView
    {
        public GettingStartedMobileUI()
        {
            // Builds the XAML-declared controls; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
