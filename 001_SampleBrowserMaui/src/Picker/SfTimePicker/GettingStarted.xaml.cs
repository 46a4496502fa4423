/*
 * Sample view code-behind whose constructor just builds its XAML-declared layout.
 */
using Microsoft.Maui.Controls.Shapes;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Picker;

namespace SampleBrowser.Maui.Picker.SfTimePicker
{
    public partial class GettingStarted : SampleView
    {
        public GettingStarted()
        {
            // Creates the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
