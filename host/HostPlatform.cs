// Stand-in for the device platform: it starts the app as a platform would (dispatcher, clipboard, app,
// window) and delivers the user's taps to the browser's pages. Nothing is rendered.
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
        private static IMauiContext? mauiContext;

        /// <summary>
        /// Gets the size of the window that pages are laid out in.
        /// </summary>
        public static Size WindowSize { get; } = new Size(1280, 800);

        /// <summary>
        /// Starts the app as the platform does: sets the dispatcher and clipboard, builds the app through
        /// <see cref="MauiProgram"/>, and creates and activates its window, whose handler gives
        /// its elements the app's services (animations run).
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
            DependencyService.RegisterSingleton<Microsoft.Maui.Controls.Internals.IFontNamedSizeService>(new HostFontNamedSizeService());
            var mauiApp = MauiProgram.CreateMauiApp();
            var application = mauiApp.Services.GetRequiredService<IApplication>();
            ((Application)application).DescendantAdded += HostWebView.OnDescendantAdded;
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
            var sendTapped = typeof(TapGestureRecognizer).GetMethod("SendTapped", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!;
            foreach (var tap in view.GestureRecognizers.OfType<TapGestureRecognizer>().Where(tap => tap.NumberOfTapsRequired == 1).ToList())
            {
                sendTapped.Invoke(tap, sendTapped.GetParameters().Select((parameter, index) => index == 0 ? view : null).ToArray());
            }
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
    }
}
