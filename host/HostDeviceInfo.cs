// Stand-in for the device platform's device information: the host's window is a desktop's, so
// the app runs as on a Windows desktop (OnPlatform and OnIdiom values for WinUI and Desktop apply).
using System.Reflection;

namespace SampleBrowser.Maui.Host
{
    /// <summary>
    /// The host's device, installed as the app's <see cref="DeviceInfo.Current"/>.
    /// </summary>
    public sealed class HostDeviceInfo : IDeviceInfo
    {
        /// <inheritdoc/>
        public string Model => "Host";

        /// <inheritdoc/>
        public string Manufacturer => "Host";

        /// <inheritdoc/>
        public string Name => Environment.MachineName;

        /// <inheritdoc/>
        public string VersionString => this.Version.ToString();

        /// <inheritdoc/>
        public Version Version => Environment.OSVersion.Version;

        /// <inheritdoc/>
        public DevicePlatform Platform => DevicePlatform.WinUI;

        /// <inheritdoc/>
        public DeviceIdiom Idiom => DeviceIdiom.Desktop;

        /// <inheritdoc/>
        public DeviceType DeviceType => DeviceType.Physical;

        /// <summary>
        /// Makes the host's device the app's device, as a platform provides its own. MAUI sets it
        /// only from its platform code, so it is set here by reflection.
        /// </summary>
        public static void Install()
        {
            typeof(DeviceInfo).GetMethod("SetCurrent", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, new object[] { new HostDeviceInfo() });
        }
    }
}
