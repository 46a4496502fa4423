using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Maps
{
    public sealed partial class MapLatLngBounds
    {
        #region Bindable Properties

        /// <summary>
        /// The northern lat and long position of the bounds region.
        /// </summary>
        /// <remarks>
        /// To update the position value for using <see cref="MapLatLngBounds.Northeast"/> bindable property, create the instance for <see cref="MapLatLng"/> and set the Latitude and longitude value.
        /// </remarks>
        public static readonly BindableProperty NortheastProperty =
            BindableProperty.Create(
                nameof(Northeast),
                typeof(MapLatLng),
                typeof(MapLatLngBounds),
                new MapLatLng(0, 0));

        /// <summary>
        /// The southwest lat and long position of bounds region.
        /// </summary>
        /// <remarks>
        /// To update the position value for using <see cref="MapLatLngBounds.Southwest"/> bindable property, create the instance for <see cref="MapLatLng"/> and set the Latitude and longitude value.
        /// </remarks>
        public static readonly BindableProperty SouthwestProperty =
            BindableProperty.Create(
                nameof(Southwest),
                typeof(MapLatLng),
                typeof(MapLatLngBounds),
                new MapLatLng(0, 0));
        #endregion
    }
}
