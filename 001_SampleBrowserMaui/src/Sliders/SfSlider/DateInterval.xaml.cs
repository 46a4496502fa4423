namespace SampleBrowser.Maui.Sliders.SfSlider
{
    using SampleBrowser.Maui.Base;

    /// <summary>
    /// Represents a sample view for the DateInterval functionality.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SliderDateIntervalSample : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the SliderDateIntervalSample class.
        /// </summary>
        public SliderDateIntervalSample()
        {
            
            // Builds the two sliders and the checkbox declared in the XAML; the tooltips'
            // ShowAlways binding looks up tooltipCheckBox by reference.
            InitializeComponent();
        }
    }
}
