// Stand-in for Syncfusion.Maui.Inputs: the colour confirmed in a colour picker.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Data of a colour confirmed in a colour picker.
    /// </summary>
    public class ColorSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorSelectedEventArgs"/> class.
        /// </summary>
        /// <param name="selectedColor">The colour confirmed.</param>
        public ColorSelectedEventArgs(Color selectedColor)
        {
            this.SelectedColor = selectedColor;
        }

        /// <summary>Gets the colour confirmed.</summary>
        public Color SelectedColor { get; }
    }
}
