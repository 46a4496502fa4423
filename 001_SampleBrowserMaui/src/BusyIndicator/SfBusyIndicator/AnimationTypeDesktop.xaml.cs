/*
 * Desktop sample page whose constructor only builds its layout declared in XAML.
 */
namespace SampleBrowser.Maui.BusyIndicator.SfBusyIndicator
{
    using SampleBrowser.Maui.Base;
    public partial class AnimationTypeDesktop : SampleView
    {
        public AnimationTypeDesktop()
        {
            // Creates the controls declared in the paired XAML file; without this call the page
            // stays empty.
            InitializeComponent();
        }
    }
}
