using System;
using System.Collections.Generic;
using System.Linq;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Provides utility methods for color conversion between different formats.
    /// </summary>
    internal static class ColorUtilities
    {
        #region Color Format Conversion Methods

        /// <summary>
        /// Converts a MAUI Color to HTML hex format string.
        /// </summary>
        /// <param name="color">The MAUI Color to convert.</param>
        /// <returns>Hex color string (e.g., "#FF0000"), or empty string if color is invalid.</returns>
        internal static string ToHexString(Microsoft.Maui.Graphics.Color color)
        {
            if (color == null)
                return string.Empty;

            // Each channel is scaled from 0..1 to 0..255 and truncated, not rounded: a channel of
            // 0.5 gives 127 (0x7F), and 1.0 gives 255 (0xFF).
            int red = (int)(color.Red * 255);
            int green = (int)(color.Green * 255);
            int blue = (int)(color.Blue * 255);
            
            // Alpha is dropped, so a half-transparent red still yields "#FF0000".
            return $"#{red:X2}{green:X2}{blue:X2}";
        }

        /// <summary>
        /// Converts a MAUI Color to CSS RGB format string (opaque).
        /// </summary>
        /// <param name="color">The MAUI Color to convert.</param>
        /// <returns>RGB color string (e.g., "rgb(255, 0, 0)"), or empty string if color is invalid.</returns>
        internal static string ToRgbString(Microsoft.Maui.Graphics.Color color)
        {
            if (color == null)
                return string.Empty;

            // Channels are truncated the same way as in ToHexString, so round-tripping through
            // this string can lower a channel by one.
            int red = (int)(color.Red * 255);
            int green = (int)(color.Green * 255);
            int blue = (int)(color.Blue * 255);
            
            return $"rgb({red}, {green}, {blue})";
        }

        /// <summary>
        /// Converts a MAUI Color to CSS RGBA format string (with alpha).
        /// </summary>
        /// <param name="color">The MAUI Color to convert.</param>
        /// <returns>RGBA color string (e.g., "rgba(255, 0, 0, 1)"), or empty string if color is invalid.</returns>
        internal static string ToRgbaString(Microsoft.Maui.Graphics.Color color)
        {
            if (color == null)
                return string.Empty;

            // RGB channels are truncated to 0..255 integers, while alpha stays in the 0..1 range.
            int red = (int)(color.Red * 255);
            int green = (int)(color.Green * 255);
            int blue = (int)(color.Blue * 255);
            float alpha = color.Alpha;
            
            // Alpha is written with two decimals, for example 0.5 becomes "0.50"; the decimal
            // separator is always a period.
            return $"rgba({red}, {green}, {blue}, {alpha.ToString("F2", System.Globalization.CultureInfo.InvariantCulture)})";
        }

#if IOS || MACCATALYST
        /// <summary>
        /// Converts a MAUI Color to UIColor for iOS platform.
        /// </summary>
        /// <param name="mauiColor">The MAUI Color to convert.</param>
        /// <returns>UIColor instance.</returns>
        internal static UIKit.UIColor ToUIColor(Microsoft.Maui.Graphics.Color mauiColor)
        {
            // Convert float to NFloat (System.Runtime.InteropServices.NFloat)
            // On iOS/macOS, CGFloat (which UIColor uses) is an alias for NFloat
            return UIKit.UIColor.FromRGBA(
                (System.Runtime.InteropServices.NFloat)mauiColor.Red,
                (System.Runtime.InteropServices.NFloat)mauiColor.Green,
                (System.Runtime.InteropServices.NFloat)mauiColor.Blue,
                (System.Runtime.InteropServices.NFloat)mauiColor.Alpha);
        }
#endif

        /// <summary>
        /// Parses a hex color string to MAUI Color.
        /// </summary>
        /// <param name="hexString">Hex color string (e.g., "#FF0000" or "FF0000").</param>
        /// <returns>Parsed MAUI Color, or null if parsing fails.</returns>
        internal static Microsoft.Maui.Graphics.Color ParseHexString(string hexString)
        {
            if (string.IsNullOrWhiteSpace(hexString))
                return null;

            // Remove # if present
            hexString = hexString.TrimStart('#');

            // Only the six-digit RRGGBB form is accepted; three-digit "#F00" and eight-digit forms
            // with alpha return null.
            if (hexString.Length != 6)
                return null;

            // Only FormatException is caught, so a six-character string with non-hex characters
            // such as "ZZ0000" returns null here.
            try
            {
                // Each pair becomes 0..1, for example "80" is 128, giving 128/255 ≈ 0.502.
                float red = int.Parse(hexString.Substring(0, 2), System.Globalization.NumberStyles.HexNumber) / 255f;
                float green = int.Parse(hexString.Substring(2, 2), System.Globalization.NumberStyles.HexNumber) / 255f;
                float blue = int.Parse(hexString.Substring(4, 2), System.Globalization.NumberStyles.HexNumber) / 255f;

                return new Microsoft.Maui.Graphics.Color(red, green, blue);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        /// <summary>
        /// Parses RGB color string to MAUI Color.
        /// </summary>
        /// <param name="rgbString">RGB color string (e.g., "rgb(255, 0, 0)" or "#FF0000").</param>
        /// <returns>Parsed MAUI Color, or transparent if the string is empty.</returns>
        internal static Microsoft.Maui.Graphics.Color ParseRgbString(string rgbString)
        {
            if (string.IsNullOrWhiteSpace(rgbString))
                return Microsoft.Maui.Graphics.Colors.Transparent;

            // Handle JavaScript hex format (#RRGGBB)
            if (rgbString.StartsWith("#"))
            {
                // Unlike ParseHexString, this path hands the whole string, including short or
                // alpha forms, to Color.FromArgb.
                return Microsoft.Maui.Graphics.Color.FromArgb(rgbString);
            }

            // Handle JavaScript rgb(r, g, b) format
            if (rgbString.StartsWith("rgb(") && rgbString.EndsWith(")"))
            {
                // The substring strips "rgb(" (4 chars) and the trailing ")" (1 char), hence the
                // length minus 5.
                string rgbPart = rgbString.Substring(4, rgbString.Length - 5).Trim();
                var parts = rgbPart.Split(',').Select(v => v.Trim()).ToArray();
                // Components must be integers; a decimal value such as "12.5" fails TryParse and
                // falls through to the FromArgb fallback.
                if (parts.Length == 3 && 
                    int.TryParse(parts[0], out int red) &&
                    int.TryParse(parts[1], out int green) &&
                    int.TryParse(parts[2], out int blue))
                {
                    return Microsoft.Maui.Graphics.Color.FromRgb(red, green, blue);
                }
            }

            // Handle JavaScript rgba(r, g, b, a) format
            if (rgbString.StartsWith("rgba(") && rgbString.EndsWith(")"))
            {
                // The substring strips "rgba(" (5 chars) and ")" (1 char), hence the length minus
                // 6.
                string rgbaPart = rgbString.Substring(5, rgbString.Length - 6).Trim();
                var parts = rgbaPart.Split(',').Select(v => v.Trim()).ToArray();
                // Alpha is read as a CSS 0..1 number, so a fractional alpha like "0.5" is accepted.
                if (parts.Length == 4 && 
                    int.TryParse(parts[0], out int red) &&
                    int.TryParse(parts[1], out int green) &&
                    int.TryParse(parts[2], out int blue) &&
                    float.TryParse(parts[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float alpha))
                {
                    return new Microsoft.Maui.Graphics.Color(red / 255f, green / 255f, blue / 255f, alpha);
                }
            }

            // Fallback to FromArgb which handles various color formats
            return Microsoft.Maui.Graphics.Color.FromArgb(rgbString);
        }

        /// <summary>
        /// Validates if a string represents a valid color format.
        /// </summary>
        /// <param name="colorString">Color string to validate.</param>
        /// <returns>True if valid, false otherwise.</returns>
        internal static bool IsValidColorString(string colorString)
        {
            if (string.IsNullOrWhiteSpace(colorString))
                return false;

            // Check hex format
            if (colorString.StartsWith("#") && colorString.Length == 7)
            {
                // Only the seven-character "#RRGGBB" form is checked; other hex lengths and rgba
                // strings return false.
                return ParseHexString(colorString) != null;
            }

            // Check rgb format
            if (colorString.StartsWith("rgb(") && colorString.EndsWith(")"))
            {
                // This returns true only when there are three integer components, which
                // ParseRgbString reads as an rgb colour.
                var rgbParts = colorString.Substring(4, colorString.Length - 5).Split(',');
                return rgbParts.Length == 3 &&
                    rgbParts.All(p => int.TryParse(p.Trim(), out _));
            }

            return false;
        }
        #endregion

        #region Color Comparison Helpers

        /// <summary>
        /// Gets a contrasting color for optimal text readability on the given background.
        /// </summary>
        /// <param name="backgroundColor">Background color.</param>
        /// <returns>Contrasting text color (black or white).</returns>
        internal static Microsoft.Maui.Graphics.Color GetContrastColor(Microsoft.Maui.Graphics.Color backgroundColor)
        {
            if (backgroundColor == null)
                return Microsoft.Maui.Graphics.Colors.Black;

            // Calculate luminance using standard formula
            double luminance = 0.299 * backgroundColor.Red + 0.587 * backgroundColor.Green + 0.114 * backgroundColor.Blue;
            
            return luminance > 0.5 ? Microsoft.Maui.Graphics.Colors.Black : Microsoft.Maui.Graphics.Colors.White;
        }
        #endregion

        #region WebView Integration Helpers

        /// <summary>
        /// Converts a JavaScript color value (from document.execCommand) to MAUI Color.
        /// Typical JavaScript formats: hex (#FF0000), rgb(255, 0, 0), color names (red), etc.
        /// </summary>
        /// <param name="jsColorValue">Color value from JavaScript.</param>
        /// <returns>MAUI Color, or null if conversion fails.</returns>
        internal static Microsoft.Maui.Graphics.Color ParseJavaScriptColor(string jsColorValue)
        {
            if (string.IsNullOrWhiteSpace(jsColorValue))
                return null;

            // Trimming happens before the prefix checks, so a leading space does not defeat the
            // "#" or "rgb(" match.
            jsColorValue = jsColorValue.Trim();

            // Handle hex format
            if (jsColorValue.StartsWith("#"))
            {
                return ParseHexString(jsColorValue);
            }

            // Handle rgb format
            if (jsColorValue.StartsWith("rgb("))
            {
                // Strings starting with "rgba(" do not match "rgb(", so they reach the
                // named-colour lookup and yield null.
                return ParseRgbString(jsColorValue);
            }

            // Handle named colors - basic set
            return TryParseNamedColor(jsColorValue);
        }

        /// <summary>
        /// Attempts to parse common named colors.
        /// </summary>
        /// <param name="colorName">Color name string.</param>
        /// <returns>MAUI Color, or null if not recognized.</returns>
        private static Microsoft.Maui.Graphics.Color TryParseNamedColor(string colorName)
        {
            if (string.IsNullOrWhiteSpace(colorName))
                return null;

            // Matching is case-insensitive; any name outside this list returns null.
            return colorName.ToLowerInvariant() switch
            {
                "black" => Microsoft.Maui.Graphics.Colors.Black,
                "white" => Microsoft.Maui.Graphics.Colors.White,
                "red" => Microsoft.Maui.Graphics.Colors.Red,
                "green" => Microsoft.Maui.Graphics.Colors.Green,
                "blue" => Microsoft.Maui.Graphics.Colors.Blue,
                "yellow" => Microsoft.Maui.Graphics.Colors.Yellow,
                "orange" => Microsoft.Maui.Graphics.Colors.Orange,
                "purple" => Microsoft.Maui.Graphics.Colors.Purple,
                "pink" => Microsoft.Maui.Graphics.Colors.Pink,
                "brown" => Microsoft.Maui.Graphics.Colors.Brown,
                "gray" or "grey" => Microsoft.Maui.Graphics.Colors.Gray,
                "lightgray" or "lightgrey" => Microsoft.Maui.Graphics.Colors.LightGray,
                "darkred" => Microsoft.Maui.Graphics.Colors.DarkRed,
                "darkgreen" => Microsoft.Maui.Graphics.Colors.DarkGreen,
                "darkblue" => Microsoft.Maui.Graphics.Colors.DarkBlue,
                "gold" => Microsoft.Maui.Graphics.Colors.Gold,
                "cyan" => Microsoft.Maui.Graphics.Colors.Cyan,
                "magenta" => Microsoft.Maui.Graphics.Colors.Magenta,
                _ => null,
            };
        }
        #endregion

        #region Default Color Collections

        /// <summary>
        /// Gets standard color palette for RTF editor controls.
        /// </summary>
        internal static readonly IReadOnlyList<Microsoft.Maui.Graphics.Color> DefaultColorPalette =
       new List<Microsoft.Maui.Graphics.Color>
       {
           Microsoft.Maui.Graphics.Colors.Black,
           Microsoft.Maui.Graphics.Colors.White,
           Microsoft.Maui.Graphics.Colors.Red,
           Microsoft.Maui.Graphics.Colors.Green,
           Microsoft.Maui.Graphics.Colors.Blue,
           Microsoft.Maui.Graphics.Colors.Yellow,
           Microsoft.Maui.Graphics.Colors.Orange,
           Microsoft.Maui.Graphics.Colors.Purple,
           Microsoft.Maui.Graphics.Colors.Pink,
           Microsoft.Maui.Graphics.Colors.Brown,
           Microsoft.Maui.Graphics.Colors.Gray,
           Microsoft.Maui.Graphics.Colors.LightGray,
           Microsoft.Maui.Graphics.Colors.DarkRed,
           Microsoft.Maui.Graphics.Colors.DarkGreen,
           Microsoft.Maui.Graphics.Colors.DarkBlue,
           Microsoft.Maui.Graphics.Colors.Gold,
           Microsoft.Maui.Graphics.Colors.Cyan,
           Microsoft.Maui.Graphics.Colors.Magenta
       }.AsReadOnly();
        #endregion
    }
}
