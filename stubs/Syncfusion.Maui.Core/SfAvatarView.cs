// Stand-in for Syncfusion.Maui.Core's avatar view: it keeps the picture, shape and outline it is
// given. Nothing is drawn.
namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// What an avatar shows.
    /// </summary>
    public enum ContentType
    {
        /// <summary>A picture from the built-in set.</summary>
        Image,

        /// <summary>A picture of the caller's own.</summary>
        CustomImage,
    }

    /// <summary>
    /// How an avatar next to a message or typing indicator is shown.
    /// </summary>
    public enum AvatarViewType
    {
        /// <summary>As a picture.</summary>
        Image,
    }

    /// <summary>
    /// A small picture that stands for a person.
    /// </summary>
    public class SfAvatarView : SfContentView
    {
        /// <summary>Identifies the <see cref="ContentType"/> bindable property.</summary>
        public static readonly BindableProperty ContentTypeProperty =
            BindableProperty.Create(nameof(ContentType), typeof(ContentType), typeof(SfAvatarView), ContentType.Image);

        /// <summary>Identifies the <see cref="ImageSource"/> bindable property.</summary>
        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(SfAvatarView), null);

        /// <summary>Identifies the <see cref="CornerRadius"/> bindable property.</summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(SfAvatarView), default(CornerRadius));

        /// <summary>Identifies the <see cref="Stroke"/> bindable property.</summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(SfAvatarView), null);

        /// <summary>Gets or sets what the avatar shows.</summary>
        public ContentType ContentType
        {
            get => (ContentType)this.GetValue(ContentTypeProperty);
            set => this.SetValue(ContentTypeProperty, value);
        }

        /// <summary>Gets or sets the picture.</summary>
        public ImageSource? ImageSource
        {
            get => (ImageSource?)this.GetValue(ImageSourceProperty);
            set => this.SetValue(ImageSourceProperty, value);
        }

        /// <summary>Gets or sets the radius of the corners.</summary>
        public CornerRadius CornerRadius
        {
            get => (CornerRadius)this.GetValue(CornerRadiusProperty);
            set => this.SetValue(CornerRadiusProperty, value);
        }

        /// <summary>Gets or sets the outline's brush.</summary>
        public Brush? Stroke
        {
            get => (Brush?)this.GetValue(StrokeProperty);
            set => this.SetValue(StrokeProperty, value);
        }
    }
}
