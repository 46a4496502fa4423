// Stand-in for Syncfusion.Maui.NavigationDrawer: the navigation drawer. It shows its main view and,
// while open, its drawer's header and content over the main view's left side. A touch that the host
// or a test delivers opens it when it presses near the left edge and moves right, and closes it
// when it taps outside the open drawer. Nothing is drawn.
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.NavigationDrawer
{
    /// <summary>
    /// A main view with a drawer that slides in from its left edge.
    /// </summary>
    public class SfNavigationDrawer : ContentView, ITouchListener
    {
        /// <summary>Identifies the <see cref="ContentView"/> bindable property.</summary>
        public static readonly BindableProperty ContentViewProperty =
            BindableProperty.Create(nameof(ContentView), typeof(View), typeof(SfNavigationDrawer), null, propertyChanged: (bindable, oldValue, newValue) => ((SfNavigationDrawer)bindable).main.Content = (View?)newValue);

        /// <summary>Identifies the <see cref="DrawerSettings"/> bindable property.</summary>
        public static readonly BindableProperty DrawerSettingsProperty =
            BindableProperty.Create(nameof(DrawerSettings), typeof(DrawerSettings), typeof(SfNavigationDrawer), null, propertyChanged: OnDrawerSettingsChanged, defaultValueCreator: bindable => new DrawerSettings());

        /// <summary>Identifies the <see cref="IsOpen"/> bindable property.</summary>
        public static readonly BindableProperty IsOpenProperty =
            BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfNavigationDrawer), false, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((SfNavigationDrawer)bindable).drawer.IsVisible = (bool)newValue);

        // How near the left edge a press starts a swipe that opens the drawer, and how far right it
        // must move.
        private const double EdgeWidth = 20;
        private const double SwipeDistance = 50;

        private readonly ContentView main = new ContentView();
        private readonly VerticalStackLayout drawer = new VerticalStackLayout { IsVisible = false, HorizontalOptions = LayoutOptions.Start };
        private Point? pressed;

        /// <summary>
        /// Initializes a new instance of the <see cref="SfNavigationDrawer"/> class.
        /// </summary>
        public SfNavigationDrawer()
        {
            this.Content = new Grid { Children = { this.main, this.drawer } };
            this.AddTouchListener(this);
            this.DrawerSettings.PropertyChanged += this.OnDrawerSettingsPropertyChanged;
            this.ShowDrawer();
        }

        /// <summary>Gets or sets the main view.</summary>
        public View? ContentView
        {
            get => (View?)this.GetValue(ContentViewProperty);
            set => this.SetValue(ContentViewProperty, value);
        }

        /// <summary>Gets or sets the drawer's look and views.</summary>
        public DrawerSettings DrawerSettings
        {
            get => (DrawerSettings)this.GetValue(DrawerSettingsProperty);
            set => this.SetValue(DrawerSettingsProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the drawer is open.</summary>
        public bool IsOpen
        {
            get => (bool)this.GetValue(IsOpenProperty);
            set => this.SetValue(IsOpenProperty, value);
        }

        /// <inheritdoc/>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            if (e.Action == PointerActions.Pressed)
            {
                this.pressed = e.TouchPoint;
            }
            else if (e.Action == PointerActions.Released && this.pressed is Point start)
            {
                this.pressed = null;
                if (!this.IsOpen && start.X <= EdgeWidth && e.TouchPoint.X - start.X >= SwipeDistance)
                {
                    this.IsOpen = true;
                }
                else if (this.IsOpen && start.X > this.DrawerSettings.DrawerWidth && e.TouchPoint.Distance(start) < EdgeWidth)
                {
                    this.IsOpen = false;
                }
            }
        }

        private static void OnDrawerSettingsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var navigationDrawer = (SfNavigationDrawer)bindable;
            if (oldValue is DrawerSettings oldSettings)
            {
                oldSettings.PropertyChanged -= navigationDrawer.OnDrawerSettingsPropertyChanged;
            }

            ((DrawerSettings)newValue).PropertyChanged += navigationDrawer.OnDrawerSettingsPropertyChanged;
            navigationDrawer.ShowDrawer();
        }

        private void OnDrawerSettingsPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e) => this.ShowDrawer();

        private void ShowDrawer()
        {
            var settings = this.DrawerSettings;
            this.drawer.WidthRequest = settings.DrawerWidth;
            this.drawer.Clear();
            foreach (var view in new[] { settings.DrawerHeaderView, settings.DrawerContentView })
            {
                if (view != null)
                {
                    this.drawer.Add(view);
                }
            }
        }
    }
}
