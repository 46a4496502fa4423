/*
 * Replaces the numeric tick labels of two vertical sliders with descriptive text. Each
 * label-created handler receives a label's text and maps "1" to "4" to rating words or print
 * sizes; any other text passes through unchanged.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Sliders.VerticalSlider
{
    public partial class VerticalSliderLabelCustomizationSample : SampleView
    {
        public VerticalSliderLabelCustomizationSample()
        {
            InitializeComponent();
        }

        private void OnRatingSliderLabelCreated(object sender, Syncfusion.Maui.Sliders.SliderLabelCreatedEventArgs e)
        {
            // A label created as "3" is shown as "Good".
            if (e.Text == "4")
                e.Text = "Excellent";
            else if (e.Text == "3")
                e.Text = "Good";
            else if (e.Text == "2")
                e.Text = "Average";
            else if (e.Text == "1")
                e.Text = "Poor";
        }

        private void OnItemSizeLabelCreated(object sender, Syncfusion.Maui.Sliders.SliderLabelCreatedEventArgs e)
        {
            // Matching compares exact strings, so text such as "4.0" would not match and keeps its
            // original label.
            if (e.Text == "4")
                e.Text = "8x10";
            else if (e.Text == "3")
                e.Text = "5x7";
            else if (e.Text == "2")
                e.Text = "4x6";
            else if (e.Text == "1")
                e.Text = "2x3";
        }
    }
}
