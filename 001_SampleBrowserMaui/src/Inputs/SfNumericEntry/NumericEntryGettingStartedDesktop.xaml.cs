/*
 * Sample page whose whole content comes from its XAML markup, loaded when the page is constructed.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.Inputs.SfNumericEntry
{
    public partial class NumericEntryGettingStartedDesktop : SampleView
    {
        public NumericEntryGettingStartedDesktop()
        {
            // Builds the XAML-declared controls; nothing here runs before they exist.
            InitializeComponent();
        }
    }
}
