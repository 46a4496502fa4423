// Stand-in for Syncfusion.Maui.Buttons: which segment of a segmented control was selected.
namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// The change of a segmented control's selected segment.
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionChangedEventArgs"/> class.
        /// </summary>
        /// <param name="newIndex">The index selected now.</param>
        public SelectionChangedEventArgs(int newIndex)
        {
            this.NewIndex = newIndex;
        }

        /// <summary>Gets the index selected now.</summary>
        public int NewIndex { get; }
    }
}
