namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents the data for the marker selected event in map.
    /// </summary>
    /// <remarks>
    /// The <see cref="MarkerSelectedEventArgs"/> class provides information about the type of selected marker. 
    /// This event data is used in the <see cref="SfMaps.MarkerSelected"/> event handler.
    /// </remarks>
    /// <example>
    /// # [XAML](#tab/tabid-14)
    /// <para>You can use the MarkerSelected event as follows in .xaml.</para>
    /// <code><![CDATA[
    /// <map:SfMaps x:Name="maps"
    ///             Grid.Row="0"
    ///             MarkerSelected="Maps_MarkerSelected">
    ///             <map:SfMaps.Markers>
    ///               ...........
    ///             </map:SfMaps.Markers>
    /// </map:SfMaps>
    /// ]]></code>
    /// # [C\#](#tab/tabid-15)
    /// <para> You can use the MarkerSelected event as follows in .cs file.</para>
    /// <code><![CDATA[
    ///maps.MarkerSelected += Maps_MarkerSelected;
    ///private void Maps_MarkerSelected(object sender, MarkerSelectedEventArgs e)
    ///{                    
    ///}
    /// ]]></code>
    /// ***
    /// </example>
    public sealed class MarkerSelectedEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// Only the internal setter writes this field, and handlers read it through
        /// <see cref="SelectedItem"/>.
        /// </summary>
        private MapMarker? selectedItem;
        #endregion

        #region Properties

        /// <summary>
        /// Gets the selected marker.
        /// </summary>
        public MapMarker? SelectedItem { get => selectedItem; internal set => selectedItem = value; }
        #endregion
    }
}
