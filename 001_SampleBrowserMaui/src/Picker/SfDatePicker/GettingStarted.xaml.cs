/*
 * Code-behind for a SampleView page whose layout lives in its XAML, which is compiled at build
 * time; the constructor only loads that markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Picker;
using Syncfusion.Maui.Buttons;
using SampleBrowser.Maui.Picker.SfDatePicker;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.Picker.SfDatePicker
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GettingStarted : SampleView
    {
        
        public GettingStarted()
        {
            // Builds the controls declared in the XAML, so named elements are usable only after
            // this call.
            InitializeComponent();
        }
    }
}
