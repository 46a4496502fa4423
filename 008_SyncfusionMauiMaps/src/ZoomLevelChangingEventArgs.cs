using System.ComponentModel;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents the data for the zoom level changing event in map.
    /// </summary>
    /// <remarks>
    /// The <see cref="ZoomLevelChangingEventArgs"/> class provides information about the previous and next zoom level and to prevent the the
    /// previous and next zoom level while zooming has been performed. 
    /// This event data is used in the <see cref="SfMaps.ZoomLevelChanging"/> event handler.
    /// </remarks>
    /// <example>
    /// # [XAML](#tab/tabid-22)
    /// <para>You can use the ZoomLevelChanging event as follows in .xaml.</para>
    /// <code><![CDATA[
    /// <map:SfMaps x:Name="maps"
    ///                   Grid.Row="0"
    ///                   ZoomLevelChanging="Maps_ZoomLevelChanging">
    ///</map:SfMaps>
    /// ]]></code>
    /// # [C\#](#tab/tabid-23)
    /// <para> You can use the ZoomLevelChanging event as follows in .cs file.</para>
    /// <code><![CDATA[
    /// maps.ZoomLevelChanging +=Maps_ZoomLevelChanging;
    /// private void Maps_ZoomLevelChanging(object? sender,ZoomLevelChangingEventArgs e)
    /// {
    ///     e.Cancel = true;
    /// }
    /// ]]></code>
    /// ***
    /// </example>
    public sealed class ZoomLevelChangingEventArgs : CancelEventArgs
    {
        #region Properties

        /// <summary>
        /// Gets the previous zoom level value.
        /// </summary>
        public double PreviousZoomLevel { get => previousZoomLevel; internal set => previousZoomLevel = value; }

        /// <summary>
        /// Gets the current zoom level value.
        /// </summary>
        public double NextZoomLevel { get => nextZoomLevel; internal set => nextZoomLevel = value; }
        #endregion

        #region Fields
        /// <summary>
        /// These fields are written only through the internal setters; handlers read the previous
        /// and next level, and can set Cancel, inherited from CancelEventArgs, to stop the zoom
        /// change.
        /// </summary>
        private double previousZoomLevel;
        private double nextZoomLevel;
        #endregion
    }
}
