// Stand-in for the device platform's window handler: there is no platform window, but the
// window's elements reach the app's services through it (the animation manager among them), as
// they do through a platform's window handler.
using Microsoft.Maui.Handlers;

namespace SampleBrowser.Maui.Host
{
    /// <summary>
    /// The handler of the app's window: it gives the window's elements the app's services.
    /// </summary>
    public sealed class HostWindowHandler : ElementHandler<IWindow, object>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HostWindowHandler"/> class.
        /// </summary>
        /// <param name="mauiContext">The app's context, whose services the elements use.</param>
        public HostWindowHandler(IMauiContext mauiContext)
            : base(new PropertyMapper<IWindow, HostWindowHandler>())
        {
            this.SetMauiContext(mauiContext);
        }

        /// <inheritdoc/>
        protected override object CreatePlatformElement() => new object();
    }
}
