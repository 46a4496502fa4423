using System.Reflection;

namespace Syncfusion.Maui.DataForm
{
    /// <summary>
    /// An entry of a data form: an item for a field of the data object, or a group of such items.
    /// </summary>
    public abstract class DataFormViewItem : Element
    {
        #region Bindable Properties

        /// <summary>
        /// Identifies the <see cref="RowSpan"/> bindable property.
        /// </summary>
        public static readonly BindableProperty RowSpanProperty =
            BindableProperty.Create(nameof(RowSpan), typeof(int), typeof(DataFormViewItem), 1);

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets how many rows of the form the entry takes.
        /// </summary>
        public int RowSpan
        {
            get => (int)this.GetValue(RowSpanProperty);
            set => this.SetValue(RowSpanProperty, value);
        }

        /// <summary>
        /// Gets or sets the view made for the entry.
        /// </summary>
        internal View? ItemView { get; set; }

        #endregion
    }

    /// <summary>
    /// An item of a data form: the label and editor of one field of the data object.
    /// </summary>
    public abstract class DataFormItem : DataFormViewItem
    {
        #region Bindable Properties

        /// <summary>
        /// Identifies the <see cref="FieldName"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FieldNameProperty =
            BindableProperty.Create(nameof(FieldName), typeof(string), typeof(DataFormItem), string.Empty);

        /// <summary>
        /// Identifies the <see cref="LeadingView"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LeadingViewProperty =
            BindableProperty.Create(nameof(LeadingView), typeof(View), typeof(DataFormItem), null);

        /// <summary>
        /// Identifies the <see cref="ShowLeadingView"/> bindable property.
        /// </summary>
        public static readonly BindableProperty ShowLeadingViewProperty =
            BindableProperty.Create(nameof(ShowLeadingView), typeof(bool), typeof(DataFormItem), true);

        /// <summary>
        /// Identifies the <see cref="LayoutType"/> bindable property.
        /// </summary>
        public static readonly BindableProperty LayoutTypeProperty =
            BindableProperty.Create(nameof(LayoutType), typeof(DataFormLayoutType), typeof(DataFormItem), DataFormLayoutType.Default);

        /// <summary>
        /// Identifies the <see cref="Background"/> bindable property.
        /// </summary>
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Brush), typeof(DataFormItem), null);

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the name of the data object's property that the item edits.
        /// </summary>
        public string FieldName
        {
            get => (string)this.GetValue(FieldNameProperty);
            set => this.SetValue(FieldNameProperty, value);
        }

        /// <summary>
        /// Gets or sets the view shown before the editor, such as an icon.
        /// </summary>
        public View? LeadingView
        {
            get => (View?)this.GetValue(LeadingViewProperty);
            set => this.SetValue(LeadingViewProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the leading view is shown.
        /// </summary>
        public bool ShowLeadingView
        {
            get => (bool)this.GetValue(ShowLeadingViewProperty);
            set => this.SetValue(ShowLeadingViewProperty, value);
        }

        /// <summary>
        /// Gets or sets how the item shows its label and editor; when it is not set, the item
        /// follows its data form's layout type.
        /// </summary>
        public DataFormLayoutType LayoutType
        {
            get => (DataFormLayoutType)this.GetValue(LayoutTypeProperty);
            set => this.SetValue(LayoutTypeProperty, value);
        }

        /// <summary>
        /// Gets or sets the background of the item's view.
        /// </summary>
        public Brush? Background
        {
            get => (Brush?)this.GetValue(BackgroundProperty);
            set => this.SetValue(BackgroundProperty, value);
        }

        /// <summary>
        /// Gets or sets the label: the field's display name, or its name when it has none.
        /// </summary>
        internal string? LabelText { get; set; }

        /// <summary>
        /// Gets or sets the field's prompt.
        /// </summary>
        internal string? PlaceholderText { get; set; }

        /// <summary>
        /// Gets a value indicating whether the item has a label to show.
        /// </summary>
        internal bool ShowLabel => !string.IsNullOrEmpty(this.LabelText);

        /// <summary>
        /// Gets the fixed height of the editor; NaN lets the editor fill the item.
        /// </summary>
        internal double EditorHeight { get; } = double.NaN;

        /// <summary>
        /// Gets a value indicating whether the value passed its last validation.
        /// </summary>
        internal bool IsValid { get; set; } = true;

        /// <summary>
        /// Gets or sets the message of the last failed validation.
        /// </summary>
        internal string ErrorMessage { get; set; } = string.Empty;

        /// <summary>
        /// Gets the message shown while the value is valid.
        /// </summary>
        internal string ValidMessage { get; } = string.Empty;

        /// <summary>
        /// Gets a value indicating whether the error message is shown.
        /// </summary>
        internal bool ShowErrorLabel => !this.IsValid && !string.IsNullOrEmpty(this.ErrorMessage);

        /// <summary>
        /// Gets a value indicating whether the valid message is shown.
        /// </summary>
        internal bool ShowValidMessageLabel => this.IsValid && !string.IsNullOrEmpty(this.ValidMessage);

        /// <summary>
        /// Gets the kind of editor the item shows.
        /// </summary>
        internal abstract DataFormEditorType EditorType { get; }

        /// <summary>
        /// Gets the editor property that holds the field's value, or null when the editor holds none.
        /// </summary>
        internal virtual BindableProperty? EditorValueProperty => null;

        /// <summary>
        /// Gets or sets the editor made for the item.
        /// </summary>
        internal View? DataFormEditorView { get; set; }

        /// <summary>
        /// Gets or sets the data form the item belongs to.
        /// </summary>
        internal IDataFormInfo? DataFormInfo { get; set; }

        /// <summary>
        /// Gets or sets the data object's property that the item edits.
        /// </summary>
        internal PropertyInfo? PropertyInfo { get; set; }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Makes the item's editor.
        /// </summary>
        /// <returns>The editor.</returns>
        internal abstract View CreateEditor();

        #endregion
    }
}
