// Stand-in for Syncfusion.Maui.Core: the avatar view. It keeps the name it shows the initials of,
// or the picture it is given, its shape, size and border. Nothing is drawn.
namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// The shape of an avatar.
    /// </summary>
    public enum AvatarShape
    {
        /// <summary>A square.</summary>
        Square,

        /// <summary>A circle.</summary>
        Circle,

        /// <summary>The shape its corner radius gives.</summary>
        Custom,
    }

    /// <summary>
    /// The size of a square or circle avatar.
    /// </summary>
    public enum AvatarSize
    {
        /// <summary>Extra large.</summary>
        ExtraLarge,

        /// <summary>Large.</summary>
        Large,

        /// <summary>Medium.</summary>
        Medium,

        /// <summary>Small.</summary>
        Small,

        /// <summary>Extra small.</summary>
        ExtraSmall,
    }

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
    /// A picture or the initials of a person.
    /// </summary>
    public class SfAvatarView : SfContentView
    {
        /// <summary>Identifies the <see cref="AvatarName"/> bindable property.</summary>
        public static readonly BindableProperty AvatarNameProperty =
            BindableProperty.Create(nameof(AvatarName), typeof(string), typeof(SfAvatarView), string.Empty);

        /// <summary>Identifies the <see cref="ContentType"/> bindable property.</summary>
        public static readonly BindableProperty ContentTypeProperty =
            BindableProperty.Create(nameof(ContentType), typeof(ContentType), typeof(SfAvatarView), ContentType.Image);

        /// <summary>Identifies the <see cref="ImageSource"/> bindable property.</summary>
        public static readonly BindableProperty ImageSourceProperty =
            BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(SfAvatarView), null);

        /// <summary>Identifies the <see cref="AvatarShape"/> bindable property.</summary>
        public static readonly BindableProperty AvatarShapeProperty =
            BindableProperty.Create(nameof(AvatarShape), typeof(AvatarShape), typeof(SfAvatarView), AvatarShape.Square);

        /// <summary>Identifies the <see cref="AvatarSize"/> bindable property.</summary>
        public static readonly BindableProperty AvatarSizeProperty =
            BindableProperty.Create(nameof(AvatarSize), typeof(AvatarSize), typeof(SfAvatarView), AvatarSize.ExtraLarge);

        /// <summary>Identifies the <see cref="Stroke"/> bindable property.</summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(SfAvatarView), null);

        /// <summary>Identifies the <see cref="StrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty StrokeThicknessProperty =
            BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(SfAvatarView), 1d);

        /// <summary>Identifies the <see cref="CornerRadius"/> bindable property.</summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(SfAvatarView), default(CornerRadius));

        /// <summary>Gets or sets the name whose initials the avatar shows.</summary>
        public string AvatarName
        {
            get => (string)this.GetValue(AvatarNameProperty);
            set => this.SetValue(AvatarNameProperty, value);
        }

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

        /// <summary>Gets or sets the avatar's shape.</summary>
        public AvatarShape AvatarShape
        {
            get => (AvatarShape)this.GetValue(AvatarShapeProperty);
            set => this.SetValue(AvatarShapeProperty, value);
        }

        /// <summary>Gets or sets the avatar's size.</summary>
        public AvatarSize AvatarSize
        {
            get => (AvatarSize)this.GetValue(AvatarSizeProperty);
            set => this.SetValue(AvatarSizeProperty, value);
        }

        /// <summary>Gets or sets the border's brush.</summary>
        public Brush Stroke
        {
            get => (Brush)this.GetValue(StrokeProperty);
            set => this.SetValue(StrokeProperty, value);
        }

        /// <summary>Gets or sets the border's thickness.</summary>
        public double StrokeThickness
        {
            get => (double)this.GetValue(StrokeThicknessProperty);
            set => this.SetValue(StrokeThicknessProperty, value);
        }

        /// <summary>Gets or sets the radius of each corner, for the custom shape.</summary>
        public CornerRadius CornerRadius
        {
            get => (CornerRadius)this.GetValue(CornerRadiusProperty);
            set => this.SetValue(CornerRadiusProperty, value);
        }
    }
}
