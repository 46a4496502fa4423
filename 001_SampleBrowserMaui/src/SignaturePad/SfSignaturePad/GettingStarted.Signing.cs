using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.SignaturePad.SfSignaturePad
{
    /// <summary>
    /// The handler that GettingStarted.xaml names for the invoice's signature box.
    /// </summary>
    public partial class GettingStarted : SampleView
    {
        private void OnSignatureContainerTapped(object? sender, TappedEventArgs e)
        {
            this.Popup.IsOpen = true;
        }
    }
}
