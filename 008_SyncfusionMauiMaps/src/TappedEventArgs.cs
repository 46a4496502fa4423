using Microsoft.Maui;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents the data for the tapped event in map.
    /// </summary>
    /// <remarks>
    /// The <see cref="TappedEventArgs"/> class provides information about the touch position and the tapped markers. 
    /// This event data is used in the <see cref="SfMaps.Tapped"/> event handler.
    /// </remarks>
    /// <example>
    /// # [XAML](#tab/tabid-20)
    /// <para>You can use the Tapped event as follows in .xaml.</para>
    /// <code><![CDATA[
    /// <map:SfMaps x:Name="maps"
    ///                   Grid.Row="0"
    ///                   Tapped="Maps_Tapped">
    ///</map:SfMaps>
    /// ]]></code>
    /// # [C\#](#tab/tabid-21)
    /// <para> You can use the Tapped event as follows in .cs file.</para>
    /// <code><![CDATA[
    /// maps.Tapped += Maps_Tapped;
    /// 
    /// private void Maps_Tapped(object sender, TappedEventArgs e)
    /// {
    /// }
    /// ]]></code>
    /// ***
    /// </example>
    public sealed class TappedEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Gets the touch position of the map where tap action has been performed.
        /// </summary>
        public Point Touchposition { get; internal set; }
        #endregion
    }
}
