// Stand-in for Syncfusion.Maui.Popup: the look of a popup, kept as set.
namespace Syncfusion.Maui.Popup
{
    /// <summary>
    /// The look of a popup.
    /// </summary>
    public class PopupStyle : Element
    {
        /// <summary>Identifies the <see cref="CornerRadius"/> bindable property.</summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(PopupStyle), default(CornerRadius));

        /// <summary>Identifies the <see cref="MessageFontSize"/> bindable property.</summary>
        public static readonly BindableProperty MessageFontSizeProperty =
            BindableProperty.Create(nameof(MessageFontSize), typeof(double), typeof(PopupStyle), 14d);

        /// <summary>Identifies the <see cref="PopupBackground"/> bindable property.</summary>
        public static readonly BindableProperty PopupBackgroundProperty =
            BindableProperty.Create(nameof(PopupBackground), typeof(Brush), typeof(PopupStyle), null);

        /// <summary>Gets or sets the popup's background.</summary>
        public Brush? PopupBackground
        {
            get => (Brush?)this.GetValue(PopupBackgroundProperty);
            set => this.SetValue(PopupBackgroundProperty, value);
        }

        /// <summary>Gets or sets the font size of the popup's header.</summary>
        public double HeaderFontSize { get; set; } = 17;

        /// <summary>Gets or sets a value indicating whether the popup casts a shadow.</summary>
        public bool HasShadow { get; set; }

        /// <summary>Gets or sets the colour laid over the page behind the popup.</summary>
        public Color? OverlayColor { get; set; }

        /// <summary>Gets or sets the radius of the popup's corners.</summary>
        public CornerRadius CornerRadius
        {
            get => (CornerRadius)this.GetValue(CornerRadiusProperty);
            set => this.SetValue(CornerRadiusProperty, value);
        }

        /// <summary>Gets or sets the font size of the popup's message.</summary>
        public double MessageFontSize
        {
            get => (double)this.GetValue(MessageFontSizeProperty);
            set => this.SetValue(MessageFontSizeProperty, value);
        }
    }
}
