using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.TreeView
{
    /// <summary>
    /// The effects view that the tree view samples show their icon buttons in.
    /// </summary>
    public class SfEffectsViewAdv : SfEffectsView
    {
    }
}
