// Stand-in for Syncfusion.Maui.Inputs: the entry part of the drop-down controls. It keeps its text
// and look as set. Nothing is drawn.
namespace Syncfusion.Maui.Inputs.DropDownControls
{
    /// <summary>
    /// The entry of a drop-down control.
    /// </summary>
    public class SfDropdownEntry : View
    {
        /// <summary>Identifies the <see cref="Text"/> bindable property.</summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfDropdownEntry), string.Empty, BindingMode.TwoWay);

        /// <summary>Identifies the <see cref="TextColor"/> bindable property.</summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfDropdownEntry), null);

        /// <summary>Identifies the <see cref="PlaceholderColor"/> bindable property.</summary>
        public static readonly BindableProperty PlaceholderColorProperty =
            BindableProperty.Create(nameof(PlaceholderColor), typeof(Color), typeof(SfDropdownEntry), null);

        /// <summary>Identifies the <see cref="FontSize"/> bindable property.</summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfDropdownEntry), 14d);

        /// <summary>Identifies the <see cref="VerticalTextAlignment"/> bindable property.</summary>
        public static readonly BindableProperty VerticalTextAlignmentProperty =
            BindableProperty.Create(nameof(VerticalTextAlignment), typeof(TextAlignment), typeof(SfDropdownEntry), TextAlignment.Center);

        /// <summary>Identifies the <see cref="IsClearButtonVisible"/> bindable property.</summary>
        public static readonly BindableProperty IsClearButtonVisibleProperty =
            BindableProperty.Create(nameof(IsClearButtonVisible), typeof(bool), typeof(SfDropdownEntry), true);

        /// <summary>Identifies the <see cref="ShowBorder"/> bindable property.</summary>
        public static readonly BindableProperty ShowBorderProperty =
            BindableProperty.Create(nameof(ShowBorder), typeof(bool), typeof(SfDropdownEntry), true);

        /// <summary>Identifies the <see cref="Padding"/> bindable property.</summary>
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(SfDropdownEntry), default(Thickness));

        /// <summary>Gets or sets the space around the entry's text.</summary>
        public Thickness Padding
        {
            get => (Thickness)this.GetValue(PaddingProperty);
            set => this.SetValue(PaddingProperty, value);
        }

        /// <summary>Gets or sets the text in the entry.</summary>
        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        /// <summary>Gets or sets the text's colour.</summary>
        public Color TextColor
        {
            get => (Color)this.GetValue(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
        }

        /// <summary>Gets or sets the placeholder's colour.</summary>
        public Color PlaceholderColor
        {
            get => (Color)this.GetValue(PlaceholderColorProperty);
            set => this.SetValue(PlaceholderColorProperty, value);
        }

        /// <summary>Gets or sets the text's size.</summary>
        public double FontSize
        {
            get => (double)this.GetValue(FontSizeProperty);
            set => this.SetValue(FontSizeProperty, value);
        }

        /// <summary>Gets or sets the text's vertical alignment.</summary>
        public TextAlignment VerticalTextAlignment
        {
            get => (TextAlignment)this.GetValue(VerticalTextAlignmentProperty);
            set => this.SetValue(VerticalTextAlignmentProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the clear button shows.</summary>
        public bool IsClearButtonVisible
        {
            get => (bool)this.GetValue(IsClearButtonVisibleProperty);
            set => this.SetValue(IsClearButtonVisibleProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the border shows.</summary>
        public bool ShowBorder
        {
            get => (bool)this.GetValue(ShowBorderProperty);
            set => this.SetValue(ShowBorderProperty, value);
        }
    }
}
