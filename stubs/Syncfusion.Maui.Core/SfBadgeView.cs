// Stand-in for Syncfusion.Maui.Core's badge view: it keeps its content, the badge's text and the
// badge's settings. Nothing is drawn.
namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// Where the badge sits on the content.
    /// </summary>
    public enum BadgePosition
    {
        /// <summary>At the top right corner.</summary>
        TopRight,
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
    /// How the badge lines up with its position.
    /// </summary>
    public enum BadgeAlignment
    {
        /// <summary>Its centre is on the position.</summary>
        Center,
    }

    /// <summary>
    /// The look and place of a badge.
    /// </summary>
    public class BadgeSettings : Element
    {
        /// <summary>Identifies the <see cref="Position"/> bindable property.</summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(BadgePosition), typeof(BadgeSettings), BadgePosition.TopRight);

        /// <summary>Identifies the <see cref="Animation"/> bindable property.</summary>
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(BadgeAnimation), typeof(BadgeSettings), BadgeAnimation.Scale);

        /// <summary>Identifies the <see cref="BadgeAlignment"/> bindable property.</summary>
        public static readonly BindableProperty BadgeAlignmentProperty =
            BindableProperty.Create(nameof(BadgeAlignment), typeof(BadgeAlignment), typeof(BadgeSettings), BadgeAlignment.Center);

        /// <summary>Identifies the <see cref="Offset"/> bindable property.</summary>
        public static readonly BindableProperty OffsetProperty =
            BindableProperty.Create(nameof(Offset), typeof(Point), typeof(BadgeSettings), default(Point));

        /// <summary>Identifies the <see cref="FontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(BadgeSettings), FontAttributes.None);

        /// <summary>Identifies the <see cref="FontSize"/> bindable property.</summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(BadgeSettings), 12d);

        /// <summary>Gets or sets where the badge sits.</summary>
        public BadgePosition Position
        {
            get => (BadgePosition)this.GetValue(PositionProperty);
            set => this.SetValue(PositionProperty, value);
        }

        /// <summary>Gets or sets how the badge appears.</summary>
        public BadgeAnimation Animation
        {
            get => (BadgeAnimation)this.GetValue(AnimationProperty);
            set => this.SetValue(AnimationProperty, value);
        }

        /// <summary>Gets or sets how the badge lines up with its position.</summary>
        public BadgeAlignment BadgeAlignment
        {
            get => (BadgeAlignment)this.GetValue(BadgeAlignmentProperty);
            set => this.SetValue(BadgeAlignmentProperty, value);
        }

        /// <summary>Gets or sets how far the badge is moved from its position.</summary>
        public Point Offset
        {
            get => (Point)this.GetValue(OffsetProperty);
            set => this.SetValue(OffsetProperty, value);
        }

        /// <summary>Gets or sets the badge text's font attributes.</summary>
        public FontAttributes FontAttributes
        {
            get => (FontAttributes)this.GetValue(FontAttributesProperty);
            set => this.SetValue(FontAttributesProperty, value);
        }

        /// <summary>Gets or sets the badge text's font size.</summary>
        public double FontSize
        {
            get => (double)this.GetValue(FontSizeProperty);
            set => this.SetValue(FontSizeProperty, value);
        }
    }

    /// <summary>
    /// A view that shows a small badge with a text over its content.
    /// </summary>
    public class SfBadgeView : SfContentView
    {
        /// <summary>Identifies the <see cref="BadgeText"/> bindable property.</summary>
        public static readonly BindableProperty BadgeTextProperty =
            BindableProperty.Create(nameof(BadgeText), typeof(string), typeof(SfBadgeView), string.Empty);

        /// <summary>Identifies the <see cref="BadgeSettings"/> bindable property.</summary>
        public static readonly BindableProperty BadgeSettingsProperty =
            BindableProperty.Create(nameof(BadgeSettings), typeof(BadgeSettings), typeof(SfBadgeView), null, defaultValueCreator: bindable => new BadgeSettings());

        /// <summary>Gets or sets the badge's text.</summary>
        public string BadgeText
        {
            get => (string)this.GetValue(BadgeTextProperty);
            set => this.SetValue(BadgeTextProperty, value);
        }

        /// <summary>Gets or sets the badge's look and place.</summary>
        public BadgeSettings BadgeSettings
        {
            get => (BadgeSettings)this.GetValue(BadgeSettingsProperty);
            set => this.SetValue(BadgeSettingsProperty, value);
        }
    }
}
