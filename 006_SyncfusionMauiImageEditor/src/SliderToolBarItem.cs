using Syncfusion.Maui.Core;
using Syncfusion.Maui.Sliders;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Toolbar view that hosts a slider, such as the one that sets an effect's amount.
    /// </summary>
    internal class SliderToolBarItem : SfContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SliderToolBarItem"/> class.
        /// </summary>
        /// <param name="slider">The slider it hosts.</param>
        internal SliderToolBarItem(SfSlider slider)
        {
            this.Slider = slider;
            this.Content = slider;
        }

        /// <summary>
        /// Gets the hosted slider.
        /// </summary>
        internal SfSlider Slider { get; }
    }
}
