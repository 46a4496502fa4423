// Stand-in for the device platform's clipboard: text that the app copies is kept in memory and
// can be read back, as on a device.
using System.Reflection;
using Microsoft.Maui.ApplicationModel.DataTransfer;

namespace SampleBrowser.Maui.Host
{
    /// <summary>
    /// The host's clipboard, installed as the app's <see cref="Clipboard.Default"/>.
    /// </summary>
    public sealed class HostClipboard : IClipboard
    {
        private string? text;

        /// <inheritdoc/>
        public event EventHandler<EventArgs>? ClipboardContentChanged;

        /// <inheritdoc/>
        public bool HasText => !string.IsNullOrEmpty(this.text);

        /// <summary>
        /// Makes a host clipboard the app's clipboard, as a platform provides its own. MAUI sets
        /// the default clipboard only from its platform code, so it is set here by reflection.
        /// </summary>
        public static void Install()
        {
            typeof(Clipboard).GetMethod("SetDefault", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, new object[] { new HostClipboard() });
        }

        /// <inheritdoc/>
        public Task SetTextAsync(string? text)
        {
            this.text = text;
            this.ClipboardContentChanged?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }

        /// <inheritdoc/>
        public Task<string?> GetTextAsync() => Task.FromResult(this.text);
    }
}
