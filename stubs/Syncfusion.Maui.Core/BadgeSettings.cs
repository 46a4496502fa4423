// Stand-in for Syncfusion.Maui.Core: a badge's settings (kind, place, icon, look, animation) and
// their values.
namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// The kind of a badge.
    /// </summary>
    public enum BadgeType
    {
        /// <summary>No kind: the badge takes its colours from its settings.</summary>
        None,

        /// <summary>Primary.</summary>
        Primary,

        /// <summary>Secondary.</summary>
        Secondary,

        /// <summary>Success.</summary>
        Success,

        /// <summary>Information.</summary>
        Info,

        /// <summary>Warning.</summary>
        Warning,

        /// <summary>Error.</summary>
        Error,

        /// <summary>Light.</summary>
        Light,

        /// <summary>Dark.</summary>
        Dark,
    }

    /// <summary>
    /// Where a badge goes on its content.
    /// </summary>
    public enum BadgePosition
    {
        /// <summary>The top left corner.</summary>
        TopLeft,

        /// <summary>The top edge's middle.</summary>
        Top,

        /// <summary>The top right corner.</summary>
        TopRight,

        /// <summary>The left edge's middle.</summary>
        Left,

        /// <summary>The right edge's middle.</summary>
        Right,

        /// <summary>The bottom left corner.</summary>
        BottomLeft,

        /// <summary>The bottom edge's middle.</summary>
        Bottom,

        /// <summary>The bottom right corner.</summary>
        BottomRight,
    }

    /// <summary>
    /// How a badge lines up with its position.
    /// </summary>
    public enum BadgeAlignment
    {
        /// <summary>The badge starts at the position.</summary>
        Start,

        /// <summary>The badge is centred on the position.</summary>
        Center,

        /// <summary>The badge ends at the position.</summary>
        End,
    }

    /// <summary>
    /// The icon a badge shows.
    /// </summary>
    public enum BadgeIcon
    {
        /// <summary>No icon: the badge shows its text.</summary>
        None,

        /// <summary>A plus.</summary>
        Add,

        /// <summary>Available.</summary>
        Available,

        /// <summary>Away.</summary>
        Away,

        /// <summary>Busy.</summary>
        Busy,

        /// <summary>A minus.</summary>
        Delete,

        /// <summary>A dot.</summary>
        Dot,

        /// <summary>Prohibited, first form.</summary>
        Prohibit1,

        /// <summary>Prohibited, second form.</summary>
        Prohibit2,
    }

    /// <summary>
    /// How the badge appears.
    /// </summary>
    public enum BadgeAnimation
    {
        /// <summary>It grows into place.</summary>
        Scale,
    }

    /// <summary>
    /// A badge's kind, place, icon, look and animation.
    /// </summary>
    public class BadgeSettings : Element
    {
        /// <summary>Identifies the <see cref="Type"/> bindable property.</summary>
        public static readonly BindableProperty TypeProperty =
            BindableProperty.Create(nameof(Type), typeof(BadgeType), typeof(BadgeSettings), BadgeType.Primary);

        /// <summary>Identifies the <see cref="Position"/> bindable property.</summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(BadgePosition), typeof(BadgeSettings), BadgePosition.TopRight);

        /// <summary>Identifies the <see cref="BadgeAlignment"/> bindable property.</summary>
        public static readonly BindableProperty BadgeAlignmentProperty =
            BindableProperty.Create(nameof(BadgeAlignment), typeof(BadgeAlignment), typeof(BadgeSettings), BadgeAlignment.Center);

        /// <summary>Identifies the <see cref="Animation"/> bindable property.</summary>
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(BadgeAnimation), typeof(BadgeSettings), BadgeAnimation.Scale);

        /// <summary>Identifies the <see cref="Icon"/> bindable property.</summary>
        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(BadgeIcon), typeof(BadgeSettings), BadgeIcon.None);

        /// <summary>Identifies the <see cref="Offset"/> bindable property.</summary>
        public static readonly BindableProperty OffsetProperty =
            BindableProperty.Create(nameof(Offset), typeof(Point), typeof(BadgeSettings), default(Point));

        /// <summary>Identifies the <see cref="CornerRadius"/> bindable property.</summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(BadgeSettings), default(CornerRadius));

        /// <summary>Identifies the <see cref="Background"/> bindable property.</summary>
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Brush), typeof(BadgeSettings), null);

        /// <summary>Identifies the <see cref="TextColor"/> bindable property.</summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(BadgeSettings), null);

        /// <summary>Identifies the <see cref="Stroke"/> bindable property.</summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(BadgeSettings), null);

        /// <summary>Identifies the <see cref="StrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty StrokeThicknessProperty =
            BindableProperty.Create(nameof(StrokeThickness), typeof(double), typeof(BadgeSettings), 0d);

        /// <summary>Identifies the <see cref="FontSize"/> bindable property.</summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(BadgeSettings), 12d);

        /// <summary>Identifies the <see cref="FontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(BadgeSettings), FontAttributes.None);

        /// <summary>Identifies the <see cref="FontFamily"/> bindable property.</summary>
        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(BadgeSettings), null);

        /// <summary>Identifies the <see cref="TextPadding"/> bindable property.</summary>
        public static readonly BindableProperty TextPaddingProperty =
            BindableProperty.Create(nameof(TextPadding), typeof(Thickness), typeof(BadgeSettings), Thickness.Zero);

        /// <summary>Gets or sets the badge's kind, which gives its colours.</summary>
        public BadgeType Type
        {
            get => (BadgeType)this.GetValue(TypeProperty);
            set => this.SetValue(TypeProperty, value);
        }

        /// <summary>Gets or sets where the badge goes on the content.</summary>
        public BadgePosition Position
        {
            get => (BadgePosition)this.GetValue(PositionProperty);
            set => this.SetValue(PositionProperty, value);
        }

        /// <summary>Gets or sets how the badge lines up with its position.</summary>
        public BadgeAlignment BadgeAlignment
        {
            get => (BadgeAlignment)this.GetValue(BadgeAlignmentProperty);
            set => this.SetValue(BadgeAlignmentProperty, value);
        }

        /// <summary>Gets or sets how the badge appears.</summary>
        public BadgeAnimation Animation
        {
            get => (BadgeAnimation)this.GetValue(AnimationProperty);
            set => this.SetValue(AnimationProperty, value);
        }

        /// <summary>Gets or sets the icon the badge shows in place of text.</summary>
        public BadgeIcon Icon
        {
            get => (BadgeIcon)this.GetValue(IconProperty);
            set => this.SetValue(IconProperty, value);
        }

        /// <summary>Gets or sets how far the badge is moved from its position.</summary>
        public Point Offset
        {
            get => (Point)this.GetValue(OffsetProperty);
            set => this.SetValue(OffsetProperty, value);
        }

        /// <summary>Gets or sets the radius of the badge's corners.</summary>
        public CornerRadius CornerRadius
        {
            get => (CornerRadius)this.GetValue(CornerRadiusProperty);
            set => this.SetValue(CornerRadiusProperty, value);
        }

        /// <summary>Gets or sets the badge's background, over its kind's.</summary>
        public Brush Background
        {
            get => (Brush)this.GetValue(BackgroundProperty);
            set => this.SetValue(BackgroundProperty, value);
        }

        /// <summary>Gets or sets the text's colour, over its kind's.</summary>
        public Color TextColor
        {
            get => (Color)this.GetValue(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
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

        /// <summary>Gets or sets the text's size.</summary>
        public double FontSize
        {
            get => (double)this.GetValue(FontSizeProperty);
            set => this.SetValue(FontSizeProperty, value);
        }

        /// <summary>Gets or sets the text's attributes.</summary>
        public FontAttributes FontAttributes
        {
            get => (FontAttributes)this.GetValue(FontAttributesProperty);
            set => this.SetValue(FontAttributesProperty, value);
        }

        /// <summary>Gets or sets the badge text's font family.</summary>
        public string FontFamily
        {
            get => (string)this.GetValue(FontFamilyProperty);
            set => this.SetValue(FontFamilyProperty, value);
        }

        /// <summary>Gets or sets the space around the text.</summary>
        public Thickness TextPadding
        {
            get => (Thickness)this.GetValue(TextPaddingProperty);
            set => this.SetValue(TextPaddingProperty, value);
        }
    }
}
