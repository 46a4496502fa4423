/*
 * Sample view whose code only builds its XAML-declared layout when constructed.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Barcode.SfBarcodeGenerator
{
    public partial class BoardingPass : SampleView
    {        
        public BoardingPass()
        {
			// Creates the XAML-declared controls; named elements stay null until this call runs.
			InitializeComponent();
        }
        
    }        
}
