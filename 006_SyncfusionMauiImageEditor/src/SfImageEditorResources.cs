using Syncfusion.Maui.Core.Localization;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Provides access to the localized strings of the image editor.
    /// </summary>
    public sealed class SfImageEditorResources : LocalizationResourceAccessor
    {
        /// <summary>
        /// Gets the localized string for a key.
        /// </summary>
        /// <param name="text">The string's key.</param>
        /// <returns>The localized string, or an empty string when no resources hold it.</returns>
        internal static string GetLocalizedString(string text)
        {
            string? result = null;
            if (ResourceManager != null)
            {
                Culture = System.Globalization.CultureInfo.CurrentUICulture;
                result = GetString(text);
            }

            return result ?? string.Empty;
        }
    }
}
