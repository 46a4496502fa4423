using System;

namespace Syncfusion.Maui.RadialMenu
{
    /// <summary>
    /// Helper class used to draw text.
    /// </summary>
    sealed class TextDrawingHelper
    {        
        /// <summary>
        /// Holds the most recent measurement. Both TrimToWidth and MeasureText overwrite it on
        /// every call.
        /// </summary>
        private Microsoft.Maui.Graphics.Size originalSize;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextDrawingHelper"/> class.
        /// </summary>
        internal TextDrawingHelper()
        {
        }

        #region Methods

        /// <summary>
        /// Render text with help of canvas.
        /// </summary>
        /// <param name="canvas">Canvas to draw text.</param>
        /// <param name="text">Text to be drawn.</param>
        /// <param name="region">Region to draw text.</param>
        /// <param name="textHorizontalAlignment">Text horizontal alignment.</param>
        /// <param name="textVerticalAlignment">Text vertical alignment.</param>
        /// <param name="properties">Text properties to draw text.</param>
        internal void DrawText(Microsoft.Maui.Graphics.ICanvas canvas, string text, Microsoft.Maui.Graphics.RectF region, Microsoft.Maui.Graphics.HorizontalAlignment textHorizontalAlignment, Microsoft.Maui.Graphics.VerticalAlignment textVerticalAlignment, TextProperties properties)
        {
            // The state is saved and restored so the antialias setting does not carry over to
            // later drawing on the same canvas.
            canvas.SaveState();
            canvas.Antialias = true;
            // Word wrapping lets a label break onto several lines inside the region instead of
            // running past it.
            Syncfusion.Maui.Graphics.Internals.CanvasExtensions.DrawText(canvas, text, (Microsoft.Maui.Graphics.Rect)region, textHorizontalAlignment, textVerticalAlignment, properties, Microsoft.Maui.LineBreakMode.WordWrap, null);
            canvas.RestoreState();
        }

        /// <summary>
        /// Return required text with trimmed if exceeds available location.
        /// </summary>
        /// <param name="sourceText">Source text.</param>
        /// <param name="availableLocation">Location to be drawn.</param>
        /// <param name="properties">Text properties to customize.</param>
        /// <returns>Returns the rectangle helps to draw text.</returns>
        internal string TrimToWidth(string sourceText, double availableLocation, TextProperties properties)
        {
            this.originalSize = Syncfusion.Maui.Graphics.Internals.StringExtensions.Measure(sourceText, (float)properties.FontSize, properties.FontAttributes, properties.FontFamily);
            // Text that already fits is returned unchanged, so no dots are added to it.
            if (originalSize.Width <= availableLocation)
            {
                return sourceText;
            }
            var dots = "...";
            var dotsSize = Syncfusion.Maui.Graphics.Internals.StringExtensions.Measure(dots, (float)properties.FontSize, properties.FontAttributes, properties.FontFamily);
            // The width of the dots is reserved up front, which leaves this much for the prefix.
            double availableWidth = availableLocation - dotsSize.Width;
            var from = 0;
            var to = sourceText.Length;
            // Binary search for the longest prefix that still fits once the dots are appended; it
            // relies on the measured width growing with the prefix length.
            while (from < to)
            {
                var now = from + ((to - from) / 2);
                var textToTry = sourceText.Substring(0, now);
                var textSize = Syncfusion.Maui.Graphics.Internals.StringExtensions.Measure(textToTry, (float)properties.FontSize, properties.FontAttributes, properties.FontFamily);

                if (textSize.Width > availableWidth)
                {
                    to = now;
                }
                else
                {
                    // The prefix of length now fits, so the answer is at least now; keep searching
                    // longer prefixes.
                    from = now + 1;
                }
            }
            // The loop ends with from at the first length that is too wide. For example, if
            // prefixes of up to 6 characters fit and 7 does not, from ends at 7 and 6 characters
            // are kept. If even the empty prefix is too wide, the result is just the dots.
            var max = Math.Max(from - 1, 0);

            return sourceText.Substring(0, max) + dots;
        }

        /// <summary>
        /// Gets the item text position.
        /// </summary>
        /// <param name="itemsRegion">Region to draw text.</param>
        /// <param name="isSubItemRegion">Value indicating whether the region belongs to a sub item.</param>
        /// <param name="xPosition">X position</param>
        /// <returns>Returns the position to draw text.</returns>
        internal Microsoft.Maui.Graphics.Rect GetItemTextPosition(Microsoft.Maui.Graphics.RectF itemsRegion, bool isSubItemRegion, double xPosition)
        {
            double top = 0, left = 0;
            return new Microsoft.Maui.Graphics.Rect()
            {
                X = left,
                Y = top,
                Width = itemsRegion.Width,
                Height = itemsRegion.Height,
            };
        }

        /// <summary>
        /// Measures the given text with required properties.
        /// </summary>
        /// <param name="sourceText">Source text.</param>
        /// <param name="fontSize">Font size.</param>
        /// <param name="fontAttributes">Font attributes.</param>
        /// <param name="fontFamily">Font family.</param>
        /// <returns>Measured dimension of text.</returns>
        internal Microsoft.Maui.Graphics.Size MeasureText(string sourceText, double fontSize, Microsoft.Maui.Controls.FontAttributes fontAttributes, string fontFamily)
        {
            originalSize = Syncfusion.Maui.Graphics.Internals.StringExtensions.Measure(sourceText, (float)fontSize, fontAttributes, fontFamily);
            
            return this.originalSize;
        }

        /// <summary>
        /// Apply all possible text attributes.
        /// </summary>
        /// <param name="sourceText">Source text.</param>
        /// <param name="fontSize">Font size.</param>
        /// <param name="textColor">Text color.</param>
        /// <param name="fontFamily">Font family.</param>
        /// <param name="fontAttributes">Font attributes.</param>
        /// <param name="fontAutoScalingEnabled">Value indicating whether the application font auto scaling needs to be enabled.</param>
        /// <returns>Returns the text properties instance.</returns>
        internal TextProperties ApplyTextAttributes(string sourceText, double fontSize, Microsoft.Maui.Graphics.Color textColor, string fontFamily, Microsoft.Maui.Controls.FontAttributes fontAttributes, bool fontAutoScalingEnabled)
        {
            return new TextProperties() { Text = sourceText, FontSize = fontSize, TextColor = textColor, FontAttributes = fontAttributes, FontFamily = fontFamily, FontAutoScalingEnabled = fontAutoScalingEnabled };
        }

        #endregion
    }
}
