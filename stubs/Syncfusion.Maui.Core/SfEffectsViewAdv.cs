// Stand-in for Syncfusion.Maui.Core: the effects view that the controls' buttons use; it shows its
// touch effects as the effects view does.
namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// An effects view for the controls' buttons.
    /// </summary>
    public class SfEffectsViewAdv : SfEffectsView
    {
    }
}
