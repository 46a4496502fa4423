namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// A label whose text the user may select, for plain .NET: SelectableLabel.cs works on the iOS
    /// label and is not built here. It keeps whether selection is allowed and the highlight colour.
    /// </summary>
    internal sealed class SelectableLabel : Label
    {
        /// <summary>
        /// Identifies the <see cref="EnableTextSelection"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EnableTextSelectionProperty =
            BindableProperty.Create(nameof(EnableTextSelection), typeof(bool), typeof(SelectableLabel), false);

        /// <summary>
        /// Identifies the <see cref="HighLightTextColor"/> bindable property.
        /// </summary>
        public static readonly BindableProperty HighLightTextColorProperty =
            BindableProperty.Create(nameof(HighLightTextColor), typeof(Color), typeof(SelectableLabel), Colors.Transparent);

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectableLabel"/> class.
        /// </summary>
        public SelectableLabel()
        {
            this.Style = new Style(this.GetType());
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text can be selected.
        /// </summary>
        public bool EnableTextSelection
        {
            get => (bool)GetValue(EnableTextSelectionProperty);
            set => SetValue(EnableTextSelectionProperty, value);
        }

        /// <summary>
        /// Gets or sets the colour of selected text.
        /// </summary>
        public Color HighLightTextColor
        {
            get => (Color)GetValue(HighLightTextColorProperty);
            set => SetValue(HighLightTextColorProperty, value);
        }
    }
}
