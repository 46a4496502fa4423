/*
 * Sample page whose content is defined in its paired XAML markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Barcode.SfBarcodeGenerator
{
    public partial class OneDimensional : SampleView
    {
        public OneDimensional()
        {
            // Builds the XAML-declared controls; named elements are null before this call.
            this.InitializeComponent();
        }
    }
}
