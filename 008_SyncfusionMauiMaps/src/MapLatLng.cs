using Microsoft.Maui;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents a latitude and longitude pair in the Maps coordinate system.
    /// </summary>
    /// <remarks>
    /// <para>
    /// <see cref="MapLatLng"/> defines a specific geographic latitude and longitude point used within the Maps component.
    /// </para>
    /// <para>
    /// Coordinates follow the WGS 84 coordinate reference system, which is the standard used in GPS and web mapping platforms.
    /// </para>
    /// <para>
    /// Valid values are:
    /// <list type="bullet">
    /// <item><description><b>Latitude</b> – −90 to 90 (south to north; 0 = Equator)</description></item>
    /// <item><description><b>Longitude</b> – −180 to 180 (west to east; 0 = Prime Meridian at Greenwich)</description></item>
    /// </list>
    /// These coordinates are used for locating map elements, enabling navigation, and controlling zoom or center behavior.
    /// </para>
    /// </remarks>
    /// <example>
    /// <para>Specify a custom initial position for the Maps control:</para>
    /// <code language="xaml"><![CDATA[
    /// <map:SfMaps 
    ///     xmlns:map="using:Syncfusion.Maui.Maps">
    ///     <map:SfMaps.Layer>
    ///         <map:MapTileLayer 
    ///             xmlns:map="using:Syncfusion.Maui.Maps"
    ///             UrlTemplate="https://tile.openstreetmap.org/{z}/{x}/{y}.png">
    ///             <map:MapTileLayer.InitialOverlay>
    ///                 <map:MapTileLayerOverlay InitialCenter="13.08, 80.26"/>
    ///             </map:MapTileLayer.InitialOverlay>
    ///         </map:MapTileLayer>
    ///     </map:SfMaps.Layer>
    /// </map:SfMaps>
    /// ]]></code>
    /// </example>
    public sealed class MapLatLng
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MapLatLng"/> class.
        /// </summary>
        public MapLatLng()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MapLatLng"/> class with specified latitude and longitude values.
        /// </summary>
        /// <param name="lat">The latitude of the geographic location.</param>
        /// <param name="lon">The longitude of the geographic location.</param>
        public MapLatLng(double lat, double lon)
        {
            // No range check is made here, so values outside −90..90 or −180..180 and NaN are
            // stored as given; callers that need valid coordinates must check them, as
            // MapLatLngBounds.IsNaN does for NaN.
            Latitude = lat;
            // Both values are plain doubles with no change notification, so editing a point after
            // it is assigned to a bindable property does not raise a property change on the owner.
            Longitude = lon;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the latitude of the geographic location.
        /// </summary>
        /// <value>
        /// The latitude of the geographic location.
        /// </value>
        public double Latitude { get; set; }

        /// <summary>
        /// Gets or sets the longitude of the geographic location.
        /// </summary>
        /// <value>
        /// The longitude of the geographic location.
        /// </value>
        public double Longitude { get; set; }

        #endregion
    }
}
