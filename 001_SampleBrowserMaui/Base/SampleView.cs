namespace SampleBrowser.Maui.Base
{
    /// <summary>
    /// The base of every sample: a view that the browser hosts on a sample page, with an optional
    /// options panel, and that is told when its page is shown and left.
    /// </summary>
    public class SampleView : ContentView
    {
        /// <summary>
        /// Identifies the <see cref="OptionView"/> bindable property.
        /// </summary>
        public static readonly BindableProperty OptionViewProperty =
            BindableProperty.Create(nameof(OptionView), typeof(View), typeof(SampleView), null);

        /// <summary>
        /// Identifies the <see cref="PropertyView"/> bindable property.
        /// </summary>
        public static readonly BindableProperty PropertyViewProperty =
            BindableProperty.Create(nameof(PropertyView), typeof(View), typeof(SampleView), null);

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleView"/> class, which hears of the
        /// app's theme changes through <see cref="OnSelectedThemeChanged"/>.
        /// </summary>
        public SampleView()
        {
            if (Application.Current != null)
            {
                Application.Current.RequestedThemeChanged += this.OnRequestedThemeChanged;
            }
        }

        /// <summary>
        /// Gets or sets the sample's options panel, which the sample page shows beside the sample.
        /// </summary>
        public View OptionView
        {
            get => (View)GetValue(OptionViewProperty);
            set => SetValue(OptionViewProperty, value);
        }

        /// <summary>
        /// Gets or sets the sample's property panel, which the sample page shows beside the sample.
        /// </summary>
        public View PropertyView
        {
            get => (View)GetValue(PropertyViewProperty);
            set => SetValue(PropertyViewProperty, value);
        }

        /// <summary>
        /// Gets a value indicating whether the sample is shown as a small card rather than on its
        /// own page. The browser shows every sample on its own page.
        /// </summary>
        public bool IsCardView { get; internal set; }

        /// <summary>
        /// Called by the browser when the sample's page is shown.
        /// </summary>
        public virtual void OnAppearing()
        {
        }

        /// <summary>
        /// Called by the browser when the sample's page is left.
        /// </summary>
        public virtual void OnDisappearing()
        {
        }

        /// <summary>
        /// Called when the app's theme changes.
        /// </summary>
        /// <param name="theme">The theme now: "Light" or "Dark".</param>
        protected virtual void OnSelectedThemeChanged(string theme)
        {
        }

        /// <summary>
        /// Releases what the sample holds when it is torn down for good.
        /// </summary>
        public virtual void Destroy()
        {
        }

        // The app holds its theme handlers weakly, so a sample that is left is not kept by it.
        private void OnRequestedThemeChanged(object? sender, AppThemeChangedEventArgs e) => this.OnSelectedThemeChanged(e.RequestedTheme.ToString());
    }
}
