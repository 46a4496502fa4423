// Stand-in for Syncfusion.Maui.Buttons: a radio group. It stacks its radio buttons, keeps one of
// them checked and says which when that changes. Nothing is drawn.
namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// A stack of radio buttons of which one at most is checked.
    /// </summary>
    public class SfRadioGroup : StackLayout
    {
        /// <summary>
        /// Occurs when another button of the group is checked.
        /// </summary>
        public event EventHandler<CheckedChangedEventArgs>? CheckedChanged;

        internal void OnButtonChecked(SfRadioButton button)
        {
            foreach (var other in this.Children.OfType<SfRadioButton>())
            {
                if (other != button)
                {
                    other.IsChecked = false;
                }
            }

            this.CheckedChanged?.Invoke(this, new CheckedChangedEventArgs(button));
        }
    }
}
