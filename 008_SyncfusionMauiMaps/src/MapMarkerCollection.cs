using System.Collections.ObjectModel;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents a collection of <see cref = "MapMarker" />. 
    /// </summary>
    public sealed class MapMarkerCollection : ObservableCollection<MapMarker>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapMarkerCollection"/> class.
        /// </summary>        
        public MapMarkerCollection()
        {
        }
    }
}
