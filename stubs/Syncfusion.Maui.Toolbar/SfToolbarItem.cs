// Stand-in for Syncfusion.Maui.Toolbar: a toolbar item. It keeps the view it hosts, or its text and
// icon, its name, size, tooltip, placement and enabled state; the toolbar raises Tapped and selects
// it when its view is tapped.
namespace Syncfusion.Maui.Toolbar
{
    /// <summary>
    /// A toolbar item shown by its view.
    /// </summary>
    public class SfToolbarItem : BaseToolbarItem
    {
        /// <summary>
        /// Identifies the <see cref="View"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ViewProperty =
            BindableProperty.Create(nameof(View), typeof(View), typeof(SfToolbarItem), null);

        /// <summary>Identifies the <see cref="Name"/> bindable property.</summary>
        public static readonly BindableProperty NameProperty =
            BindableProperty.Create(nameof(Name), typeof(string), typeof(SfToolbarItem), string.Empty);

        /// <summary>Identifies the <see cref="Text"/> bindable property.</summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfToolbarItem), string.Empty);

        /// <summary>Identifies the <see cref="Icon"/> bindable property.</summary>
        public static readonly BindableProperty IconProperty =
            BindableProperty.Create(nameof(Icon), typeof(ImageSource), typeof(SfToolbarItem), null);

        /// <summary>Identifies the <see cref="TextPosition"/> bindable property.</summary>
        public static readonly BindableProperty TextPositionProperty =
            BindableProperty.Create(nameof(TextPosition), typeof(ToolbarItemTextPosition), typeof(SfToolbarItem), ToolbarItemTextPosition.Right);

        /// <summary>Identifies the <see cref="Size"/> bindable property.</summary>
        public static readonly BindableProperty SizeProperty =
            BindableProperty.Create(nameof(Size), typeof(Size), typeof(SfToolbarItem), new Size(40, 40));

        /// <summary>Identifies the <see cref="ToolTipText"/> bindable property.</summary>
        public static readonly BindableProperty ToolTipTextProperty =
            BindableProperty.Create(nameof(ToolTipText), typeof(string), typeof(SfToolbarItem), null);

        /// <summary>Identifies the <see cref="IsEnabled"/> bindable property.</summary>
        public static readonly BindableProperty IsEnabledProperty =
            BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(SfToolbarItem), true);

        /// <summary>
        /// Gets or sets the view the item hosts.
        /// </summary>
        public View? View
        {
            get => (View?)this.GetValue(ViewProperty);
            set => this.SetValue(ViewProperty, value);
        }

        /// <summary>Gets or sets the item's name.</summary>
        public string Name
        {
            get => (string)this.GetValue(NameProperty);
            set => this.SetValue(NameProperty, value);
        }

        /// <summary>Gets or sets the item's text.</summary>
        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        /// <summary>Gets or sets the item's icon.</summary>
        public ImageSource? Icon
        {
            get => (ImageSource?)this.GetValue(IconProperty);
            set => this.SetValue(IconProperty, value);
        }

        /// <summary>Gets or sets where the text goes beside the icon.</summary>
        public ToolbarItemTextPosition TextPosition
        {
            get => (ToolbarItemTextPosition)this.GetValue(TextPositionProperty);
            set => this.SetValue(TextPositionProperty, value);
        }

        /// <summary>Gets or sets the item's size.</summary>
        public Size Size
        {
            get => (Size)this.GetValue(SizeProperty);
            set => this.SetValue(SizeProperty, value);
        }

        /// <summary>Gets or sets the text of the item's tooltip.</summary>
        public string? ToolTipText
        {
            get => (string?)this.GetValue(ToolTipTextProperty);
            set => this.SetValue(ToolTipTextProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the item can be tapped.</summary>
        public bool IsEnabled
        {
            get => (bool)this.GetValue(IsEnabledProperty);
            set => this.SetValue(IsEnabledProperty, value);
        }

        /// <summary>Gets or sets which end of the toolbar the item keeps to.</summary>
        public ToolbarItemAlignment Alignment { get; set; }

        /// <summary>Gets or sets the toolbar that the item opens over the toolbar.</summary>
        public SfOverlayToolbar? OverlayToolbar { get; set; }
    }
}
