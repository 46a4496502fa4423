// Stand-in for the device platform's dispatcher: there is no UI thread here, so work runs at
// once on the caller's thread, one piece at a time, and timers tick on a background timer.
namespace SampleBrowser.Maui.Host
{
    /// <summary>
    /// Gives every thread the one host dispatcher.
    /// </summary>
    public sealed class HostDispatcherProvider : IDispatcherProvider
    {
        /// <summary>
        /// Gets the host dispatcher.
        /// </summary>
        public static HostDispatcher Dispatcher { get; } = new HostDispatcher();

        /// <inheritdoc/>
        public IDispatcher GetForCurrentThread() => Dispatcher;
    }

    /// <summary>
    /// Runs dispatched work at once, one piece at a time; delayed work and timers wait on the
    /// thread pool first.
    /// </summary>
    public sealed class HostDispatcher : IDispatcher
    {
        /// <summary>
        /// Gets the lock that dispatched work and timer ticks hold while they run.
        /// </summary>
        public object Gate { get; } = new object();

        /// <inheritdoc/>
        public bool IsDispatchRequired => false;

        /// <inheritdoc/>
        public bool Dispatch(Action action)
        {
            lock (Gate)
            {
                action();
            }

            return true;
        }

        /// <inheritdoc/>
        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => Dispatch(action), TaskScheduler.Default);
            return true;
        }

        /// <inheritdoc/>
        public IDispatcherTimer CreateTimer() => new HostDispatcherTimer(this);
    }

    /// <summary>
    /// A dispatcher timer that ticks through the host dispatcher.
    /// </summary>
    public sealed class HostDispatcherTimer : IDispatcherTimer
    {
        private readonly HostDispatcher dispatcher;
        private Timer? timer;

        /// <summary>
        /// Initializes a new instance of the <see cref="HostDispatcherTimer"/> class.
        /// </summary>
        /// <param name="dispatcher">The dispatcher that runs the ticks.</param>
        public HostDispatcherTimer(HostDispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        /// <inheritdoc/>
        public event EventHandler? Tick;

        /// <inheritdoc/>
        public TimeSpan Interval { get; set; }

        /// <inheritdoc/>
        public bool IsRepeating { get; set; } = true;

        /// <inheritdoc/>
        public bool IsRunning => timer != null;

        /// <inheritdoc/>
        public void Start()
        {
            Stop();
            var period = Interval <= TimeSpan.Zero ? TimeSpan.FromMilliseconds(1) : Interval;
            timer = new Timer(_ => OnTick(), null, period, IsRepeating ? period : Timeout.InfiniteTimeSpan);
        }

        /// <inheritdoc/>
        public void Stop()
        {
            timer?.Dispose();
            timer = null;
        }

        private void OnTick()
        {
            if (timer == null)
            {
                return;
            }

            if (!IsRepeating)
            {
                Stop();
            }

            dispatcher.Dispatch(() => Tick?.Invoke(this, EventArgs.Empty));
        }
    }
}
