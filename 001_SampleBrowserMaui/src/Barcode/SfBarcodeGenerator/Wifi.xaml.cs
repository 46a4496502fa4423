/*
 * Sample page whose controls are all declared in its XAML markup.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Barcode;

namespace SampleBrowser.Maui.Barcode.SfBarcodeGenerator
{
    public partial class Wifi : SampleView
    {
        public Wifi()
        {
            // Loads the page's XAML-defined controls.
            this.InitializeComponent();
        }
    }
}
