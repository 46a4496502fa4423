using Microsoft.Maui;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents the data for the panning event in map.
    /// </summary>
    /// <remarks>
    /// The <see cref="PanningEventArgs"/> class provides information about the current position and pan status. 
    /// This event data is used in the <see cref="SfMaps.Panning"/> event handler.
    /// </remarks>
    /// <example>
    /// # [XAML](#tab/tabid-18)
    /// <para>You can use the Panning event as follows in .xaml.</para>
    /// <code><![CDATA[
    /// <map:SfMaps x:Name="maps"
    ///             Grid.Row="0"
    ///             Panning="Maps_Panning">
    ///</map:SfMaps>
    /// ]]></code>
    /// # [C\#](#tab/tabid-19)
    /// <para> You can use the Panning event as follows in .cs file.</para>
    /// <code><![CDATA[
    /// maps.Panning += Maps_Panning;
    /// private void Maps_Panning(object sender,PanningEventArgs e)
    /// {
    /// }
    /// ]]></code>
    /// ***
    /// </example>
    public sealed class PanningEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Gets the started status of the pan action.
        /// </summary>
        public bool IsStarted { get; internal set; }

        /// <summary>
        /// Gets the completed status of the pan action.
        /// </summary>
        public bool IsCompleted { get; internal set; }

        /// <summary>
        /// Gets the pan position of the pan action.
        /// </summary>
        public Point Touchposition { get; internal set; }
        #endregion
    }
}
