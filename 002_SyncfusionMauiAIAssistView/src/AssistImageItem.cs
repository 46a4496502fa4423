using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// Represents an assist item displaying an image.
    /// </summary>
    public sealed class AssistImageItem : AssistItem
    {
        /// <summary>
        /// Identifies the <see cref="Source"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SourceProperty =
            BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(AssistImageItem), null);

        /// <summary>
        /// Gets or sets the image shown.
        /// </summary>
        public ImageSource? Source
        {
            get => (ImageSource?)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="Size"/> bindable property.
        /// </summary>
        public static readonly BindableProperty SizeProperty =
            BindableProperty.Create(nameof(Size), typeof(Size), typeof(AssistImageItem), default(Size));

        /// <summary>
        /// Gets or sets the size the image is shown at; a zero width or height takes the default size.
        /// </summary>
        public Size Size
        {
            get => (Size)GetValue(SizeProperty);
            set => SetValue(SizeProperty, value);
        }
    }
}
