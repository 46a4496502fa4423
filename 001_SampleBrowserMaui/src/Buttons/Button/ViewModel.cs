namespace SampleBrowser.Maui.Buttons.Button
{
    /// <summary>
    /// The customized button's caption: its text, its colour (the icon's too) and its casing.
    /// </summary>
    public class ViewModel
    {
        /// <summary>
        /// Gets the caption's text.
        /// </summary>
        public string Text { get; } = "Customized Button";

        /// <summary>
        /// Gets the colour of the caption and the icon.
        /// </summary>
        public Color TextColor { get; } = Colors.White;

        /// <summary>
        /// Gets the caption's casing.
        /// </summary>
        public TextTransform TextTransform { get; } = TextTransform.Uppercase;
    }
}
