/*
 * Sample page that builds its XAML-defined layout when it is constructed.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.SignaturePad.SfSignaturePad
{
    public partial class GettingStarted : SampleView
    {
        public GettingStarted()
        {
            this.InitializeComponent();
        }
    }
}
