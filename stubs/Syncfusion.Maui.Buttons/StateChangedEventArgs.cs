// Stand-in for Syncfusion.Maui.Buttons: the state of a radio button after a change.
namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// The state of a radio button after a change.
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StateChangedEventArgs"/> class.
        /// </summary>
        /// <param name="isChecked">Whether the button is checked now.</param>
        public StateChangedEventArgs(bool isChecked)
        {
            this.IsChecked = isChecked;
        }

        /// <summary>Gets a value indicating whether the button is checked now.</summary>
        public bool IsChecked { get; }
    }
}
