// Stand-in for Syncfusion.Maui.Core's localization: the controls' strings are read from each
// library's own compiled resources, where the library ships them.
using System.Globalization;
using System.Resources;

namespace Syncfusion.Maui.Core.Localization
{
    /// <summary>
    /// Reads the localized strings of the controls from their libraries' resources.
    /// </summary>
    public class LocalizationResourceAccessor
    {
        private static readonly List<ResourceManager> Managers = new();

        /// <summary>
        /// Gets or sets the resources that strings are read from; null while no library that
        /// ships resources has registered them.
        /// </summary>
        public static ResourceManager? ResourceManager { get; set; }

        /// <summary>
        /// Gets or sets the culture whose strings are read.
        /// </summary>
        public static CultureInfo? Culture { get; set; }

        /// <summary>
        /// Registers a library's resources, if the library ships them.
        /// </summary>
        /// <param name="baseName">The resources' base name, such as "Syncfusion.Maui.Kanban.Resources.SfKanban".</param>
        /// <param name="type">A type of the library.</param>
        public static void InitializeDefaultResource(string baseName, Type type)
        {
            if (!type.Assembly.GetManifestResourceNames().Contains(baseName + ".resources") || Managers.Any(manager => manager.BaseName == baseName))
            {
                return;
            }

            var resources = new ResourceManager(baseName, type.Assembly);
            Managers.Add(resources);
            ResourceManager ??= resources;
        }

        /// <summary>
        /// Gets a string of the registered resources, in <see cref="Culture"/>.
        /// </summary>
        /// <param name="key">The string's key.</param>
        /// <returns>The string, or null when no registered resources hold it.</returns>
        public static string? GetString(string key)
        {
            var managers = ResourceManager == null || Managers.Contains(ResourceManager) ? Managers : Managers.Prepend(ResourceManager);
            foreach (var manager in managers)
            {
                var text = manager.GetString(key, Culture ?? CultureInfo.CurrentUICulture);
                if (!string.IsNullOrEmpty(text))
                {
                    return text;
                }
            }

            return null;
        }
    }
}
