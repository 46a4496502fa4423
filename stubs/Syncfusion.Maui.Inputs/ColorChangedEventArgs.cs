// Stand-in for Syncfusion.Maui.Inputs: the colours before and after a colour picker's change.
namespace Syncfusion.Maui.Inputs
{
    /// <summary>
    /// Data of a change of a colour picker's colour.
    /// </summary>
    public class ColorChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorChangedEventArgs"/> class.
        /// </summary>
        /// <param name="newColor">The colour now.</param>
        /// <param name="oldColor">The colour before.</param>
        public ColorChangedEventArgs(Color newColor, Color oldColor)
        {
            this.NewColor = newColor;
            this.OldColor = oldColor;
        }

        /// <summary>Gets the colour now.</summary>
        public Color NewColor { get; }

        /// <summary>Gets the colour before.</summary>
        public Color OldColor { get; }
    }
}
