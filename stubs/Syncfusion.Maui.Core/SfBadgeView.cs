// Stand-in for Syncfusion.Maui.Core: the badge view. It hosts its content and keeps the badge's
// text and settings. Nothing is drawn.
namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// A view with a badge over its content.
    /// </summary>
    [ContentProperty(nameof(Content))]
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
