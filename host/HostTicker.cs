// Stand-in for the device platform's animation ticker: each frame runs under the host dispatcher's
// lock, so that animation steps run one at a time with the app's other work, as on a device's UI
// thread.
using Microsoft.Maui.Animations;

namespace SampleBrowser.Maui.Host
{
    /// <summary>
    /// Drives animations from a timer, one frame at a time with the app's other work.
    /// </summary>
    public sealed class HostTicker : Ticker
    {
        private Timer? timer;

        /// <inheritdoc/>
        public override bool IsRunning => this.timer != null;

        /// <inheritdoc/>
        public override void Start()
        {
            if (this.timer != null)
            {
                return;
            }

            var period = TimeSpan.FromMilliseconds(1000.0 / this.MaxFps);
            this.timer = new Timer(_ => this.OnTick(), null, period, period);
        }

        /// <inheritdoc/>
        public override void Stop()
        {
            this.timer?.Dispose();
            this.timer = null;
        }

        private void OnTick()
        {
            // A frame whose turn comes while the app's thread is busy is dropped, as on a busy UI
            // thread; no thread waits for it.
            var gate = HostDispatcherProvider.Dispatcher.Gate;
            if (Monitor.TryEnter(gate))
            {
                try
                {
                    if (this.timer != null)
                    {
                        this.Fire?.Invoke();
                    }
                }
                finally
                {
                    Monitor.Exit(gate);
                }
            }
        }
    }

    /// <summary>
    /// The app's services, with an animation manager driven by a <see cref="HostTicker"/>.
    /// </summary>
    /// <param name="services">The app's services.</param>
    public sealed class HostServices(IServiceProvider services) : IServiceProvider
    {
        private readonly IAnimationManager animationManager = new AnimationManager(new HostTicker());

        /// <inheritdoc/>
        public object? GetService(Type serviceType) => serviceType == typeof(IAnimationManager) ? this.animationManager : services.GetService(serviceType);
    }
}
