// Stand-in for the device platform's named font sizes: XAML such as FontSize="Title" and
// Device.GetNamedSize ask the platform for them, and here they are fixed sizes.
using Microsoft.Maui.Controls.Internals;

namespace SampleBrowser.Maui.Host
{
    /// <summary>
    /// Gives each named font size a fixed size in device-independent units.
    /// </summary>
    public sealed class HostFontNamedSizeService : IFontNamedSizeService
    {
        /// <inheritdoc/>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            return size switch
            {
                NamedSize.Micro => 10,
                NamedSize.Medium => 17,
                NamedSize.Large => 22,
                NamedSize.Body => 16,
                NamedSize.Header => 96,
                NamedSize.Title => 24,
                NamedSize.Subtitle => 16,
                NamedSize.Caption => 12,
                _ => 14,
            };
        }
    }
}
