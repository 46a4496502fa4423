// Stand-in for the device platform's file picker: it answers with the file that the host's caller
// (a test or a driving program) has chosen, or, where none is chosen, as a user who cancels. As a
// platform's build of MAUI does, it names the file types a Windows picker offers and opens a picked
// file for reading: MAUI for plain .NET has no platform code for those and throws, so the host
// patches those methods (through Harmony).
using System.Reflection;
using HarmonyLib;

namespace SampleBrowser.Maui.Host
{
    /// <summary>
    /// The host's file picker, installed as the app's <see cref="FilePicker.Default"/>.
    /// </summary>
    public sealed class HostFilePicker : IFilePicker
    {
        // The file types of a Windows picker, by the MAUI method that names them.
        private static readonly Dictionary<string, string[]> FileTypes = new()
        {
            ["PlatformImageFileType"] = new[] { "*.png", "*.jpg", "*.jpeg", "*.gif", "*.bmp" },
            ["PlatformPngFileType"] = new[] { "*.png" },
            ["PlatformJpegFileType"] = new[] { "*.jpg", "*.jpeg" },
            ["PlatformVideoFileType"] = new[] { "*.mp4", "*.mov", "*.avi", "*.wmv", "*.mkv" },
            ["PlatformPdfFileType"] = new[] { "*.pdf" },
        };

        /// <summary>
        /// Gets or sets the path of the file that the user picks; null when the user cancels.
        /// </summary>
        public static string? Chosen { get; set; }

        /// <summary>
        /// Makes a host file picker the app's picker, as a platform provides its own, and lets a
        /// picked file be opened for reading.
        /// </summary>
        public static void Install()
        {
            typeof(FilePicker).GetMethod("SetDefault", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, new object[] { new HostFilePicker() });
            if (!Harmony.HasAnyPatches(typeof(HostFilePicker).FullName))
            {
                var harmony = new Harmony(typeof(HostFilePicker).FullName);
                harmony.Patch(AccessTools.Method(typeof(FileBase), "PlatformOpenReadAsync"), prefix: new HarmonyMethod(typeof(HostFilePicker), nameof(OpenRead)));
                foreach (var name in FileTypes.Keys)
                {
                    harmony.Patch(AccessTools.Method(typeof(FilePickerFileType), name), prefix: new HarmonyMethod(typeof(HostFilePicker), nameof(FileType)));
                }
            }
        }

        /// <inheritdoc/>
        public Task<FileResult?> PickAsync(PickOptions? options = null) => Task.FromResult(Chosen == null ? null : new FileResult(Chosen));

        /// <inheritdoc/>
        public Task<IEnumerable<FileResult?>> PickMultipleAsync(PickOptions? options = null) =>
            Task.FromResult<IEnumerable<FileResult?>>(Chosen == null ? Array.Empty<FileResult?>() : new[] { new FileResult(Chosen) });

        // Opens the file at its full path in place of MAUI's method, which is not run.
        private static bool OpenRead(FileBase __instance, ref Task<Stream> __result)
        {
            __result = Task.FromResult<Stream>(File.OpenRead(__instance.FullPath));
            return false;
        }

        // Gives the Windows file types in place of MAUI's method, which is not run.
        private static bool FileType(MethodBase __originalMethod, ref FilePickerFileType __result)
        {
            __result = new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>> { [DevicePlatform.WinUI] = FileTypes[__originalMethod.Name] });
            return false;
        }
    }
}
