// Stand-in for the device platform: it starts the app as a platform would (dispatcher, clipboard,
// device, file picker, app, window) and delivers the user's taps and drags to the browser's pages.
// Nothing is rendered.
namespace SampleBrowser.Maui.Host
{
    /// <summary>
    /// Thrown when a control or sample that is asked for does not exist.
    /// </summary>
    public sealed class UnknownNameException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownNameException"/> class.
        /// </summary>
        /// <param name="kind">What was asked for: a control or a sample.</param>
        /// <param name="name">The name asked for.</param>
        /// <param name="existing">The names that exist.</param>
        public UnknownNameException(string kind, string name, IEnumerable<string> existing)
            : base($"No {kind} named '{name}'. The {kind}s are:{Environment.NewLine}  " + string.Join(Environment.NewLine + "  ", existing))
        {
        }
    }

    /// <summary>
    /// Starts the app and drives its browser.
    /// </summary>
    public static class HostPlatform
    {
        private const System.Reflection.BindingFlags Internal = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;

        private static IMauiContext? mauiContext;

        /// <summary>
        /// Gets the size of the window that pages are laid out in.
        /// </summary>
        public static Size WindowSize { get; } = new Size(1280, 800);

        /// <summary>
        /// Starts the app as the platform does: sets the dispatcher, clipboard, device and file
        /// picker, builds the app through <see cref="MauiProgram"/>, and creates and activates its
        /// window, whose handler gives its elements the app's services (animations run).
        /// </summary>
        /// <returns>The app's window, showing the home page.</returns>
        public static Window Start()
        {
            // The app's libraries are at hand, as on a device: XAML loaded at run time finds a
            // library that it names by an XML namespace (XmlnsDefinition) only among loaded ones.
            foreach (var library in typeof(MauiProgram).Assembly.GetReferencedAssemblies())
            {
                System.Reflection.Assembly.Load(library);
            }

            DispatcherProvider.SetCurrent(new HostDispatcherProvider());
            HostClipboard.Install();
            HostDeviceInfo.Install();
            HostFilePicker.Install();
            DependencyService.RegisterSingleton<Microsoft.Maui.Controls.Internals.IFontNamedSizeService>(new HostFontNamedSizeService());
            var mauiApp = MauiProgram.CreateMauiApp();
            var application = mauiApp.Services.GetRequiredService<IApplication>();
            ((Application)application).DescendantAdded += HostWebView.OnDescendantAdded;
            ((Application)application).DescendantAdded += HostItemsView.OnDescendantAdded;
            mauiContext = new MauiContext(mauiApp.Services);
            var window = (Window)application.CreateWindow(new ActivationState(mauiContext));
            window.Handler = new HostWindowHandler(new MauiContext(new HostServices(mauiApp.Services)));
            ((IWindow)window).Created();
            ((IWindow)window).Activated();
            return window;
        }

        /// <summary>
        /// Gets the page that the window shows now.
        /// </summary>
        /// <param name="window">The app's window.</param>
        /// <returns>The current page.</returns>
        public static Page CurrentPage(Window window)
        {
            return window.Page is NavigationPage navigation ? navigation.CurrentPage : window.Page!;
        }

        /// <summary>
        /// Opens a control's page, and then a sample's, by tapping their entries in the browser.
        /// </summary>
        /// <param name="window">The app's window.</param>
        /// <param name="names">The control's name, and the sample's if one is to be opened.</param>
        /// <returns>The page that is shown at the end.</returns>
        /// <exception cref="UnknownNameException">A name is not among the entries.</exception>
        public static Page Open(Window window, params string[] names)
        {
            for (var level = 0; level < names.Length; level++)
            {
                var entries = CurrentPage(window).GetVisualTreeDescendants().OfType<Button>().ToList();
                var entry = entries.FirstOrDefault(button => string.Equals(button.Text, names[level], StringComparison.OrdinalIgnoreCase));
                if (entry == null)
                {
                    throw new UnknownNameException(level == 0 ? "control" : "sample", names[level], entries.Select(button => button.Text));
                }

                ((IButtonController)entry).SendClicked();
            }

            return CurrentPage(window);
        }

        /// <summary>
        /// Delivers a single tap to a view as the platform does: each of its tap gesture
        /// recognizers that takes one tap raises its event and runs its command.
        /// </summary>
        /// <param name="view">The view tapped.</param>
        public static void Tap(View view)
        {
            // The recognizer's entry point for taps is kept for the platforms.
            var sendTapped = typeof(TapGestureRecognizer).GetMethod("SendTapped", Internal)!;
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().Where(tap => tap.NumberOfTapsRequired == 1).ToList())
            {
                sendTapped.Invoke(tap, sendTapped.GetParameters().Select((parameter, index) => index == 0 ? view : null).ToArray());
            }
        }

        /// <summary>
        /// Drags a view and drops it at a point of another, as the platform does: the source's drag
        /// gesture recognizer starts the drag at the source's centre; the pointer then moves to the
        /// point and rests there, and at each place and rest the innermost view under it that takes
        /// drops hears drag over (the one it leaves, drag leave). Where the last drag over accepted
        /// the data, that view gets the drop. The source's recognizer hears that the drop completed.
        /// </summary>
        /// <param name="source">The view dragged.</param>
        /// <param name="target">The view that the point is in.</param>
        /// <param name="point">Where the drop is made, in the target's coordinates.</param>
        /// <returns>Whether a drop was made: false where the drag did not start or was not accepted.</returns>
        public static bool DragAndDrop(View source, View target, Point point)
        {
            var drag = source.GestureRecognizers.OfType<DragGestureRecognizer>().FirstOrDefault(recognizer => recognizer.CanDrag);
            if (drag == null)
            {
                return false;
            }

            var window = source.Window;
            var start = Origin(source).Offset(source.Width / 2, source.Height / 2);
            var starting = (DragStartingEventArgs)typeof(DragGestureRecognizer).GetMethod("SendDragStarting", Internal)!.Invoke(drag, new object?[] { source, PositionAt(start), null })!;
            if (starting.Cancel)
            {
                return false;
            }

            View? under = null;
            var accepted = false;
            var end = Origin(target).Offset(point.X, point.Y);
            foreach (var at in new[] { start, end, end })
            {
                Layout(window);
                var next = HitTest(CurrentPage(window), at);
                if (under != null && under != next)
                {
                    SendDrag(under, "SendDragLeave", starting.Data, at);
                }

                under = next;
                accepted = under != null && SendDrag(under, nameof(DropGestureRecognizer.SendDragOver), starting.Data, at).AcceptedOperation != DataPackageOperation.None;
            }

            if (accepted)
            {
                var drop = Create<DropEventArgs>(starting.Data.View, end);
                foreach (var recognizer in under!.GestureRecognizers.OfType<DropGestureRecognizer>().Where(recognizer => recognizer.AllowDrop))
                {
                    ((Task)typeof(DropGestureRecognizer).GetMethod("SendDrop", Internal)!.Invoke(recognizer, new object[] { drop })!).Wait();
                }
            }

            typeof(DragGestureRecognizer).GetMethod("SendDropCompleted", Internal)!.Invoke(drag, new object[] { new DropCompletedEventArgs() });
            return accepted;
        }

        /// <summary>
        /// Lays out the page that the window shows, as the platform does when the page is shown
        /// or its content changes.
        /// </summary>
        /// <param name="window">The app's window.</param>
        public static void Layout(Window window)
        {
            HostViewHandler.Layout(CurrentPage(window), WindowSize, mauiContext!);
        }

        // Where an element is in the window: its frame's place in each parent, less what each
        // scroll view has scrolled.
        private static Point Origin(Element? element)
        {
            double x = 0, y = 0;
            for (; element is VisualElement visual; element = element.Parent)
            {
                x += Math.Max(0, visual.Frame.X) - (visual is ScrollView scroll ? scroll.ScrollX : 0);
                y += Math.Max(0, visual.Frame.Y) - (visual is ScrollView scrolled ? scrolled.ScrollY : 0);
            }

            return new Point(x, y);
        }

        private static Func<IElement?, Point?> PositionAt(Point at) => element =>
        {
            var origin = Origin(element as Element);
            return new Point(at.X - origin.X, at.Y - origin.Y);
        };

        // The event data of a drag or drop at a point, as a platform makes it.
        private static T Create<T>(object data, Point at) =>
            (T)typeof(T).GetConstructors(Internal).Single(constructor => constructor.GetParameters().Length == 3).Invoke(new object?[] { data, PositionAt(at), null });

        // The innermost visible view under the point that takes input and drops. A view's frame is
        // tested even where it spills out of its parent's.
        private static View? HitTest(VisualElement element, Point at)
        {
            if (element.InputTransparent || !element.IsVisible)
            {
                return null;
            }

            var inner = ((IVisualTreeElement)element).GetVisualChildren().OfType<VisualElement>().Reverse().Select(child => HitTest(child, at)).FirstOrDefault(hit => hit != null);
            var origin = Origin(element);
            var inside = at.X >= origin.X && at.Y >= origin.Y && at.X < origin.X + element.Width && at.Y < origin.Y + element.Height;
            return inner ?? (inside && element is View view && view.GestureRecognizers.OfType<DropGestureRecognizer>().Any(recognizer => recognizer.AllowDrop) ? view : null);
        }

        private static DragEventArgs SendDrag(View view, string method, DataPackage data, Point at)
        {
            var args = Create<DragEventArgs>(data, at);
            foreach (var recognizer in view.GestureRecognizers.OfType<DropGestureRecognizer>().Where(recognizer => recognizer.AllowDrop))
            {
                typeof(DropGestureRecognizer).GetMethod(method, Internal | System.Reflection.BindingFlags.Public)!.Invoke(recognizer, new object[] { args });
            }

            return args;
        }
    }
}
