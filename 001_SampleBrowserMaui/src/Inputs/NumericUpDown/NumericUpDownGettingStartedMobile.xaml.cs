/*
 * Sample page derived from SampleView; its constructor only builds the controls and bindings
 * declared in the paired XAML markup.
 */
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Inputs.Samples.NumericUpDown.NumericUpDownGettingStarted.ViewModel;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.Inputs.NumericUpDown
{
    public partial class NumericUpDownGettingStartedMobile : SampleView
    {
        public NumericUpDownGettingStartedMobile()
        {
            InitializeComponent();
        }
    }
}
