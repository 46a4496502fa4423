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
