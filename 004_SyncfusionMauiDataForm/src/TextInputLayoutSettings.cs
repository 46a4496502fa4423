namespace Syncfusion.Maui.DataForm
{
    /// <summary>
    /// The settings of the text input layouts that hold a data form's editors when its layout type
    /// is <see cref="DataFormLayoutType.TextInputLayout"/>.
    /// </summary>
    public class TextInputLayoutSettings : Element
    {
        #region Bindable Properties

        /// <summary>
        /// Identifies the <see cref="ShowHelperText"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowHelperTextProperty =
            BindableProperty.Create(nameof(ShowHelperText), typeof(bool), typeof(TextInputLayoutSettings), true);

        /// <summary>
        /// Identifies the <see cref="FocusedStroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FocusedStrokeProperty =
            BindableProperty.Create(nameof(FocusedStroke), typeof(Color), typeof(TextInputLayoutSettings), null);

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether an item's placeholder text is shown below its
        /// editor as helper text.
        /// </summary>
        public bool ShowHelperText
        {
            get => (bool)this.GetValue(ShowHelperTextProperty);
            set => this.SetValue(ShowHelperTextProperty, value);
        }

        /// <summary>
        /// Gets or sets the stroke of a layout whose editor has focus.
        /// </summary>
        public Color FocusedStroke
        {
            get => (Color)this.GetValue(FocusedStrokeProperty);
            set => this.SetValue(FocusedStrokeProperty, value);
        }

        #endregion
    }
}
