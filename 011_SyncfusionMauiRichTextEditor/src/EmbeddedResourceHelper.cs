using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Provides methods to retrieve embedded resources such as fonts for the RichTextEditor control.
    /// </summary>
    internal static class EmbeddedResourceHelper
    {
        #region Methods

        /// <summary>
        /// Returns the current MAUI app assembly.
        /// </summary>
        /// <returns>The current MAUI Appliction's Assembly.</returns>
        private static Assembly GetMauiAppAssembly()
        {
            // Use the running application, else find a concrete Application type in any loaded assembly
            var appType = Application.Current?.GetType().GetTypeInfo() ?? AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(s => s.DefinedTypes)
                .FirstOrDefault(t => !t.IsAbstract && t.IsSubclassOf(typeof(Application)));

            // The search matches any concrete type deriving from Application, directly or through
            // an intermediate class, whatever its name.
            var assembly = appType?.Assembly;
            if (assembly == null)
            {
                // Returning null lets GetFontStream fall back to the control's own embedded fonts.
                return null;
            }

            return assembly;
        }

        /// <summary>
        /// Gets the font stream for the specified font family name.
        /// </summary>
        /// <param name="fontFamilyName"> The name of the font file.</param>
        /// <returns> Stream of the font file embedded in the assembly.</returns>
        internal static Stream GetFontStream(string fontFamilyName)
        {
            Assembly assembly = GetMauiAppAssembly() ?? Assembly.GetExecutingAssembly();
            if (assembly != null)
            {
                // The match is a case-insensitive suffix, so the first resource ending with the
                // file name wins if several share it.
                string fontParticularResource = assembly.GetManifestResourceNames().FirstOrDefault(name => name.EndsWith(fontFamilyName, StringComparison.OrdinalIgnoreCase));
                if (fontParticularResource == null)
                {
                    // When the app does not embed the font, the control's own assembly is used
                    // with its fixed resource prefix.
                    assembly = Assembly.GetExecutingAssembly();
                    fontParticularResource = "Syncfusion.Maui.RichTextEditor.Resources.Fonts." + fontFamilyName;
                }
                if (fontParticularResource != null && assembly != null)
                {
                    // GetManifestResourceStream returns null when no resource has that name, so
                    // callers must handle a null stream.
                    return assembly.GetManifestResourceStream(fontParticularResource);
                }
            }
            return null;
        }
        #endregion
    }
}
