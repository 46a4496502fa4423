using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui
{
    /// <summary>
    /// A sample's page: it hosts one sample view, with the sample's options below it bound to the
    /// sample's view model, and tells the sample when the page is shown and left.
    /// </summary>
    public class SamplePage : ContentPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SamplePage"/> class.
        /// </summary>
        /// <param name="sample">The sample that the page shows.</param>
        public SamplePage(SampleInfo sample)
        {
            Title = sample.Name;
            Sample = sample.Create();
            var layout = new Grid { RowDefinitions = { new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) } };
            layout.Add(Sample, 0, 0);
            if ((Sample.OptionView ?? Sample.PropertyView) is View options)
            {
                // The options are the sample's own: they bind to what the sample binds to.
                options.SetBinding(BindingContextProperty, new Binding(nameof(BindingContext), source: Sample));
                layout.Add(options, 0, 1);
            }

            Content = layout;
        }

        /// <summary>
        /// Gets the sample view that the page hosts.
        /// </summary>
        public SampleView Sample { get; }

        /// <inheritdoc/>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            Sample.OnAppearing();
        }

        /// <inheritdoc/>
        protected override void OnDisappearing()
        {
            Sample.OnDisappearing();
            base.OnDisappearing();
        }
    }
}
