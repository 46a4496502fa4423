using Syncfusion.Maui.Core.Localization;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Provides access to localized resources for the Syncfusion SfAIAssistView control.
    /// </summary>
    public sealed class SfAIAssistViewResources : LocalizationResourceAccessor
    {
        /// <summary>
        /// Gets the localized string for an SfAIAssistView resource.
        /// </summary>
        /// <param name="text">Resource identifier.</param>
        /// <returns>The localized string value.</returns>
        internal static string GetLocalizedString(string text)
        {
            string result = string.Empty;

            // Without a ResourceManager, lookup goes straight to the English defaults.
            if (ResourceManager != null)
            {
                // The culture is set again on every call, so a change to CurrentUICulture takes
                // effect on the next lookup.
                Culture = System.Globalization.CultureInfo.CurrentUICulture;
                result = GetString(text);
            }

            // A translation that is missing or empty falls back to the English default.
            if (string.IsNullOrEmpty(result))
            {
                result = GetDefaultString(text);
            }

            return result;
        }

        /// <summary>
        /// Gets the default English fallback string for a given resource key.
        /// </summary>
        /// <param name="key">Localization resource key identifier.</param>
        /// <returns>The English string corresponding to the resource key.</returns>
        private static string GetDefaultString(string key)
        {
            string res = string.Empty;
            // Keys not listed here give an empty string, so callers get empty text rather than
            // null.
            if (key == "PlaceHolderText")
            {
                res = "Type here...";
            }
            else if (key == "HeaderText")
            {
                res = "How can I help you?";
            }
            else if (key == "StopRespondingButtonText")
            {
                res = "Stop responding";
            }
            return res;
        }
    }
}
