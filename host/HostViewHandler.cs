// Stand-in for the device platform's view handlers: there are no platform views, but a page is
// measured and arranged as a platform would do it. A layout measures and arranges its children
// through its own layout code; other views take their requested size, or their text's size. A
// view added to a layout that has a handler gets its own at once, as on a platform.
using Microsoft.Maui.Handlers;

namespace SampleBrowser.Maui.Host
{
    /// <summary>
    /// The handler of every view: it measures and arranges the view, and gives its children
    /// handlers of their own when they are laid out.
    /// </summary>
    public sealed class HostViewHandler : ViewHandler<IView, object>
    {
        private static readonly CommandMapper<IView, IViewHandler> Commands = new(ViewCommandMapper)
        {
            [nameof(ILayoutHandler.Add)] = AttachAdded,
            [nameof(ILayoutHandler.Insert)] = AttachAdded,
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="HostViewHandler"/> class.
        /// </summary>
        public HostViewHandler()
            : base(ViewMapper, Commands)
        {
        }

        /// <summary>
        /// Lays a page out at the given size, as the platform does when it shows the page.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="size">The window's size.</param>
        /// <param name="mauiContext">The app's context.</param>
        public static void Layout(Page page, Size size, IMauiContext mauiContext)
        {
            Attach(page, mauiContext);
            IView view = page;
            view.Measure(size.Width, size.Height);
            view.Arrange(new Rect(Point.Zero, size));
        }

        /// <inheritdoc/>
        public override Size GetDesiredSize(double widthConstraint, double heightConstraint)
        {
            var view = this.VirtualView;
            Size size;
            if (view is ICrossPlatformLayout layout)
            {
                this.AttachChildren();
                size = layout.CrossPlatformMeasure(widthConstraint, heightConstraint);
            }
            else if (view is IText text && !string.IsNullOrEmpty(text.Text))
            {
                var lines = text.Text.Split('\n');
                var fontSize = text.Font.Size > 0 ? text.Font.Size : 14;
                size = new Size(lines.Max(line => line.Length) * fontSize * 0.5, lines.Length * fontSize * 1.2);
            }
            else
            {
                size = Size.Zero;
            }

            return new Size(Resolve(view.Width, size.Width, view.MinimumWidth, view.MaximumWidth), Resolve(view.Height, size.Height, view.MinimumHeight, view.MaximumHeight));
        }

        /// <inheritdoc/>
        public override void PlatformArrange(Rect frame)
        {
            if (this.VirtualView is ICrossPlatformLayout layout)
            {
                this.AttachChildren();
                layout.CrossPlatformArrange(new Rect(Point.Zero, frame.Size));
            }
        }

        /// <inheritdoc/>
        protected override object CreatePlatformView() => new object();

        private static double Resolve(double requested, double measured, double minimum, double maximum)
        {
            var value = requested >= 0 ? requested : measured;
            value = maximum >= 0 ? Math.Min(maximum, value) : value;
            return minimum >= 0 ? Math.Max(minimum, value) : value;
        }

        private static void Attach(IView view, IMauiContext mauiContext)
        {
            if (view.Handler == null)
            {
                var handler = new HostViewHandler();
                handler.SetMauiContext(mauiContext);
                view.Handler = handler;
                foreach (var child in ((IVisualTreeElement)view).GetVisualChildren().OfType<IView>())
                {
                    Attach(child, mauiContext);
                }
            }
        }

        private static void AttachAdded(IViewHandler handler, IView view, object? args)
        {
            if (args is LayoutHandlerUpdate update)
            {
                Attach(update.View, handler.MauiContext!);
            }
        }

        // Views added since the last pass (a control builds its items when first measured) get a
        // handler before they are laid out.
        private void AttachChildren()
        {
            foreach (var child in ((IVisualTreeElement)this.VirtualView).GetVisualChildren().OfType<IView>())
            {
                Attach(child, this.MauiContext!);
            }

            if (this.VirtualView is IContentView { PresentedContent: IView content })
            {
                Attach(content, this.MauiContext!);
            }
        }
    }
}
