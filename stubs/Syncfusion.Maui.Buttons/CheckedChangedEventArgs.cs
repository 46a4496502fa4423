// Stand-in for Syncfusion.Maui.Buttons: which radio button of a group was checked.
namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// The change of a radio group's checked button.
    /// </summary>
    public class CheckedChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckedChangedEventArgs"/> class.
        /// </summary>
        /// <param name="currentItem">The button checked now.</param>
        public CheckedChangedEventArgs(SfRadioButton currentItem)
        {
            this.CurrentItem = currentItem;
        }

        /// <summary>Gets the button checked now.</summary>
        public SfRadioButton CurrentItem { get; }
    }
}
