namespace SampleBrowser.Maui.Buttons.Button
{
    /// <summary>
    /// The views that the getting started samples' templated buttons show: an icon beside a
    /// caption, or an icon alone.
    /// </summary>
    internal static class ButtonContents
    {
        // The icon renders only in the samples' icon font.
        private const string IconGlyph = "\uE754";

        private const string IconFont = "MauiSampleFontIcon";

        /// <summary>
        /// Makes an icon and a caption side by side, in white.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="iconFirst">Whether the icon goes before the caption rather than after it.</param>
        /// <returns>The view.</returns>
        internal static View IconAndCaption(string caption, bool iconFirst)
        {
            var icon = Icon(Colors.White);
            var text = new Label { Text = caption, TextColor = Colors.White, FontSize = 15, VerticalTextAlignment = TextAlignment.Center };
            var grid = new Grid
            {
                ColumnSpacing = 8,
                HorizontalOptions = LayoutOptions.Center,
                ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Auto) },
            };
            grid.Add(iconFirst ? icon : text, 0, 0);
            grid.Add(iconFirst ? text : icon, 1, 0);
            return grid;
        }

        /// <summary>
        /// Makes an icon alone, centred.
        /// </summary>
        /// <param name="color">The icon's colour.</param>
        /// <returns>The view.</returns>
        internal static Label Icon(Color color)
        {
            return new Label
            {
                Text = IconGlyph,
                FontFamily = IconFont,
                FontSize = 20,
                TextColor = color,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };
        }
    }
}
