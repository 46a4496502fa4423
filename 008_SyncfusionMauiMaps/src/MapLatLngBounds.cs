using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents a latitude and longitude bounds in the Maps coordinate system.
    /// </summary>
    public sealed partial class MapLatLngBounds :  BindableObject
    {
        /// <summary>
        /// Get or set the Northeast position.
        /// </summary>
        /// <value>
        /// A <see cref="MapLatLng"/> value which represent the Northeast position.
        /// </value>
        public MapLatLng Northeast 
        { 
            // The cast assumes a MapLatLng is always stored; the default is a shared MapLatLng(0,
            // 0) instance, so mutating the returned default changes it for every bounds that has
            // not set its own value.
            get => (MapLatLng)GetValue(NortheastProperty);
            set => SetValue(NortheastProperty, value);
        }

        /// <summary>
        /// Get or set the Southwest position.
        /// </summary>
        /// <value>
        /// A<see cref="MapLatLng"/> value which represent the Southwest position.
        /// </value>
        public MapLatLng Southwest 
        { 
            get => (MapLatLng)GetValue(SouthwestProperty);
            set => SetValue(SouthwestProperty, value);
        }

        /// <summary>
        /// True when either coordinate is NaN, for example (NaN, 80.26); a point with both values
        /// set, even out of range, returns false. A null argument throws.
        /// </summary>
        internal static bool IsNaN(MapLatLng latLng)
        {
            return double.IsNaN(latLng.Latitude) || double.IsNaN(latLng.Longitude);
        }
    }
}
