using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents the style dictionary of <see cref="SfMaps"/>; the map's parts take their look
    /// from their own defaults, so it holds no styles.
    /// </summary>
    public class SfMapsStyles : ResourceDictionary
    {
    }
}
