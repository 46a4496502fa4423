using Syncfusion.Maui.Core.Localization;

namespace Syncfusion.Maui.Kanban
{
    /// <summary>
    /// The board's localized strings.
    /// </summary>
    internal static class SfKanbanResources
    {
        /// <summary>
        /// Gets a localized string of the board's resources.
        /// </summary>
        /// <param name="key">The string's key, such as "NoItem".</param>
        /// <returns>The string, or null when no resources hold it.</returns>
        internal static string? GetLocalizedString(string key)
        {
            return LocalizationResourceAccessor.GetString(key);
        }
    }
}
