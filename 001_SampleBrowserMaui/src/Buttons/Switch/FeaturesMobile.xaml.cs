/*
 * Code-behind for a sample view whose constructor only builds the layout declared in its XAML
 * markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;

namespace SampleBrowser.Maui.Buttons.Switch
{
    public partial class FeaturesMobile : SampleView
    {
        public FeaturesMobile()
        {
            InitializeComponent();
        }
    }
}
