/*
 * Sample page whose content is declared entirely in its paired XAML markup.
 */
#nullable disable

using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Sliders.SfRangeSelector
{
    public partial class RangeSelectorSelectionSample : SampleView
    {
        public RangeSelectorSelectionSample()
        {
            // Builds the XAML-declared controls; without it the page stays empty.
            InitializeComponent();
        }
    }
}
