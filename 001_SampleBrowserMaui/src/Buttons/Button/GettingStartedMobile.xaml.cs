/*
 * Code-behind for a sample view whose constructor only builds its XAML-declared layout.
 */
namespace SampleBrowser.Maui.Buttons.Button
{
    public partial class GettingStartedMobile : SampleBrowser.Maui.Base.SampleView
    {
        public GettingStartedMobile()
        {
            InitializeComponent();
        }
    }
}
