// Stand-in for Syncfusion.Maui.PullToRefresh: a view that holds pullable content. A pull that the
// host or a test delivers as touches (pressed, then released at least the pulling threshold lower)
// starts a refresh: it sets IsRefreshing and raises Refreshing; the refresh ends when its handler
// sets IsRefreshing back. Nothing is drawn.
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.PullToRefresh
{
    /// <summary>
    /// How the refresh view comes in while the content is pulled.
    /// </summary>
    public enum PullToRefreshTransitionType
    {
        /// <summary>The refresh view slides over the content.</summary>
        SlideOnTop,

        /// <summary>The refresh view pushes the content down.</summary>
        Push,
    }

    /// <summary>
    /// Refreshes its content when it is pulled down.
    /// </summary>
    [ContentProperty(nameof(PullableContent))]
    public class SfPullToRefresh : ContentView, ITouchListener
    {
        /// <summary>Identifies the <see cref="IsRefreshing"/> bindable property.</summary>
        public static readonly BindableProperty IsRefreshingProperty =
            BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(SfPullToRefresh), false, BindingMode.TwoWay);

        private Point start;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfPullToRefresh"/> class.
        /// </summary>
        public SfPullToRefresh()
        {
            this.AddTouchListener(this);
        }

        /// <summary>
        /// Occurs when a pull starts a refresh.
        /// </summary>
        public event EventHandler? Refreshing;

        /// <summary>Gets or sets a value indicating whether a refresh is running.</summary>
        public bool IsRefreshing
        {
            get => (bool)this.GetValue(IsRefreshingProperty);
            set => this.SetValue(IsRefreshingProperty, value);
        }

        /// <summary>Gets or sets the content that is pulled.</summary>
        public View? PullableContent
        {
            get => this.Content;
            set => this.Content = value;
        }

        /// <summary>Gets or sets how far the content must be pulled to refresh.</summary>
        public double PullingThreshold { get; set; } = 200;

        /// <summary>Gets or sets where the refresh view rests while refreshing.</summary>
        public double RefreshViewThreshold { get; set; }

        /// <summary>Gets or sets the height of the refresh view.</summary>
        public double RefreshViewHeight { get; set; } = 48;

        /// <summary>Gets or sets the width of the refresh view.</summary>
        public double RefreshViewWidth { get; set; } = 48;

        /// <summary>Gets or sets how the refresh view comes in.</summary>
        public PullToRefreshTransitionType TransitionMode { get; set; }

        /// <inheritdoc/>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            if (e.Action == PointerActions.Pressed)
            {
                this.start = e.TouchPoint;
            }
            else if (e.Action == PointerActions.Released && !this.IsRefreshing && e.TouchPoint.Y - this.start.Y >= this.PullingThreshold)
            {
                this.IsRefreshing = true;
                this.Refreshing?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
