using System.Runtime.CompilerServices;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Sliders;
namespace SampleBrowser.Maui.Sliders.VerticalSlider
{
    /// <summary>
    /// The code behind class for the SfSlider thumb icon customization sample that demonstrates the customization 
    /// of thumb icons in vertical orientation. 
    /// One slider shows its current value as a text view inside the thumb, the other shows icons inside the thumb. 
    /// The slider style is styled using the Setter class in XAML, with properties like Orientation, Minimum, Maximum, 
    /// ThumbStyle, and MaximumHeightRequest set.
    /// </summary>
    public partial class VerticalSliderThumbIconCustomizationSample : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VerticalSliderThumbIconCustomizationSample"/> class.
        /// </summary>
        public VerticalSliderThumbIconCustomizationSample()
        {
            // Builds the XAML tree, which sets a new ThumbIconViewModel as BindingContext and
            // applies the shared vertical 0–10 slider style. The named "slider" field stays null
            // until this call returns.
            InitializeComponent();
        }
    }
}
