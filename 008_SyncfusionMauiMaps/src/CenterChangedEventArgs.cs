using Microsoft.Maui;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents the data for the center changed event in map.
    /// </summary>
    /// <remarks>
    /// The <see cref="CenterChangedEventArgs"/> class provides information about 
    /// <see cref="MapLatLng"/> and screen bounds coordinates of newly centered point. 
    /// This event data is used in the <see cref="SfMaps.CenterChanged"/> event handler.
    /// </remarks>
    /// <example>
    /// # [XAML](#tab/tabid-6)
    /// <para>You can use the CenterChanged event as follows in .xaml.</para>
    /// <code><![CDATA[
    /// <map:SfMaps x:Name="maps"
    ///             Grid.Row="0"
    ///             CenterChanged="OnCenterChanged">
    /// </map:SfMaps>
    /// ]]></code>
    /// # [C\#](#tab/tabid-7)
    /// <para> You can use the CenterChanged event as follows in .cs file.</para>
    /// <code><![CDATA[
    /// maps.CenterChanged += OnCenterChanged;
    ///  private void OnCenterChanged(object sender, CenterChangedEventArgs e)
    ///  {
    ///  }
    /// ]]></code>
    /// ***
    /// </example>
    public sealed class CenterChangedEventArgs : EventArgs
    {        
        #region Properties

        /// <summary>
        /// Gets the new center position.
        /// </summary>
        public MapLatLng? CenterPosition { get; internal set; }

        /// <summary>
        /// Gets the new top left position.
        /// </summary>
        public MapLatLng? TopLeftPosition { get; internal set; }

        /// <summary>
        /// Gets the new top right position.
        /// </summary>
        public MapLatLng? TopRightPosition { get; internal set; }

        /// <summary>
        /// Gets the new bottom left position.
        /// </summary>
        public MapLatLng? BottomLeftPosition { get; internal set; }

        /// <summary>
        /// Gets the new bottom right position.
        /// </summary>
        public MapLatLng? BottomRightPosition { get; internal set; }
        #endregion
    }
}
