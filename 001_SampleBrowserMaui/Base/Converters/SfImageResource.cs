namespace SampleBrowser.Maui.Base.Converters
{
    /// <summary>
    /// A markup extension that gives the image source of a sample image from its file name,
    /// as in <c>{SfImageResource Source=feedbackform.png}</c>.
    /// </summary>
    [ContentProperty(nameof(Source))]
    public class SfImageResource : IMarkupExtension<ImageSource?>
    {
        /// <summary>
        /// Gets or sets the image's file name.
        /// </summary>
        public string? Source { get; set; }

        /// <inheritdoc/>
        public ImageSource? ProvideValue(IServiceProvider serviceProvider)
        {
            return string.IsNullOrEmpty(Source) ? null : ImageSource.FromFile(Helper.GetSampleResourceImagePath(Source));
        }

        object? IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
