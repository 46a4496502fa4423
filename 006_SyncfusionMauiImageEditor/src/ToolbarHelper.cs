using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Toolbar;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Sliders;

namespace Syncfusion.Maui.ImageEditor;

/// <summary>
/// Helper class to handle Particular View's Toolbar region.
/// </summary>
internal static partial class ToolbarHelper
{
    /// <summary>
    /// To find the slider item from the slider.
    /// </summary>
    /// <param name="slider">Slider instance.</param>
    /// <param name="sliders">SliderToolBarItem collection.</param>
    /// <returns>SliderToolBarItem.</returns>
    public static SliderToolBarItem? FindSliderItem(SfSlider slider, List<SfToolbarItem> sliders)
    {
        // Linear scan in list order; when several items host the same slider, the first match
        // wins. An empty list returns null.
        foreach (var i in sliders)
        {
            // Items whose view is not a SliderToolBarItem are skipped; matching compares the
            // hosted slider by reference.
            if (i.View is SliderToolBarItem s && s.Slider == slider)
            {
                return s;
            }
        }

        return null;
    }
}
