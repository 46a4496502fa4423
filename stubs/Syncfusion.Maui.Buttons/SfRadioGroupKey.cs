// Stand-in for Syncfusion.Maui.Buttons: the key that groups radio buttons across a page.
namespace Syncfusion.Maui.Buttons
{
    /// <summary>
    /// Groups the radio buttons that name it, wherever they are: checking one unchecks the others.
    /// </summary>
    public class SfRadioGroupKey
    {
        /// <summary>
        /// Gets the buttons that name the key.
        /// </summary>
        internal List<SfRadioButton> Buttons { get; } = new List<SfRadioButton>();
    }
}
