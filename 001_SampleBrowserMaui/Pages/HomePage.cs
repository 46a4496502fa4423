namespace SampleBrowser.Maui
{
    /// <summary>
    /// The browser's home page: one entry a control; tapping it opens the control's samples.
    /// </summary>
    public class HomePage : ContentPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HomePage"/> class.
        /// </summary>
        public HomePage()
        {
            Title = "Controls";
            var list = new VerticalStackLayout();
            foreach (var control in SampleCatalog.Controls)
            {
                var entry = new Button { Text = control.Name };
                entry.Clicked += async (sender, e) => await Navigation.PushAsync(new ControlPage(control));
                list.Add(entry);
            }

            Content = new ScrollView { Content = list };
        }
    }

    /// <summary>
    /// A control's page: one entry a sample; tapping it opens the sample.
    /// </summary>
    public class ControlPage : ContentPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ControlPage"/> class.
        /// </summary>
        /// <param name="control">The control whose samples the page lists.</param>
        public ControlPage(ControlInfo control)
        {
            Title = control.Name;
            var list = new VerticalStackLayout();
            foreach (var sample in control.Samples)
            {
                var entry = new Button { Text = sample.Name };
                entry.Clicked += async (sender, e) => await Navigation.PushAsync(new SamplePage(sample));
                list.Add(entry);
            }

            Content = new ScrollView { Content = list };
        }
    }
}
