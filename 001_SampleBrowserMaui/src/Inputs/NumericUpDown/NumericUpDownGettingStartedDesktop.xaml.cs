/*
 * A sample page whose controls and layout come entirely from its paired XAML markup.
 */
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Inputs.Samples.NumericUpDown.NumericUpDownGettingStarted.ViewModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.Inputs.NumericUpDown
{
    public partial class NumericUpDownGettingStartedDesktop : SampleView
    {
        public NumericUpDownGettingStartedDesktop()
        {
            // Loads the XAML at construction; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
