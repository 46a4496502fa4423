namespace Syncfusion.Maui.Maps
{
    /// <summary>
    /// Represents the data for the shape selected event in map.
    /// </summary>
    /// <remarks>
    /// The <see cref="ShapeSelectedEventArgs"/> class provides information about the selected status of the selected shape and the selected item. 
    /// This event data is used in the <see cref="MapSublayer.ShapeSelected"/> event handler.
    /// </remarks>    
    public sealed class ShapeSelectedEventArgs : EventArgs
    {
        #region Public properties

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        public object? DataItem => SelectedItem;

        /// <summary>
        /// Gets a boolean value whether the item is selected.
        /// </summary>
        public bool IsSelected =>SelectedStatus;
        #endregion

        #region Internal properties

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        internal object? SelectedItem { get; set; }

        /// <summary>
        /// Gets whether the selected item is selected.
        /// </summary>
        internal bool SelectedStatus { get; set; }
        #endregion
    }
}
