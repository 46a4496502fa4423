using Syncfusion.Maui.Core.Localization;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Gives the editor's texts in the current culture, from the app's localized resources where
    /// they have the text and from the editor's own resources otherwise.
    /// </summary>
    internal static class SfRichTextEditorResources
    {
        /// <summary>
        /// Gets a text by its key.
        /// </summary>
        /// <param name="key">The text's key, such as "Bold".</param>
        /// <returns>The text, or the key when no resource has it.</returns>
        internal static string GetLocalizedString(string key)
        {
            return LocalizationResourceAccessor.GetString(key) ?? key;
        }
    }
}
