/*
 * Code-behind for a mobile sample view whose layout comes from its paired XAML.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.Inputs.SfNumericEntry
{
    public partial class NumericEntryGettingStartedMobile : SampleView
    {
        public NumericEntryGettingStartedMobile()
        {
            // Builds the XAML layout; named elements are null before this runs.
            InitializeComponent();
        }
    }
}
