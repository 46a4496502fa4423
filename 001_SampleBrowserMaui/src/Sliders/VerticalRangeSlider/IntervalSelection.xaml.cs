using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Sliders.VerticalRangeSlider
{
    /// <summary>
    /// Defines a vertical Range Slider sample that demonstrates interval selection.
    /// </summary>
    public partial class VerticalRangeSliderIntervalSelectionSample : SampleView
    {
        /// <summary>
        /// Default constructor for the VerticalRangeSlider with interval selection example.
        /// </summary>
        public VerticalRangeSliderIntervalSelectionSample()
        {
            // Builds the two sliders, their captions and shared styles from the XAML; without it
            // the sample shows nothing.
            InitializeComponent();
        }
    }
}
