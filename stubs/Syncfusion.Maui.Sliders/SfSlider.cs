// Stand-in for Syncfusion.Maui.Sliders: a slider, here only a view that others host.
namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// A slider.
    /// </summary>
    public class SfSlider : View
    {
    }
}
