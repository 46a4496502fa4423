namespace Syncfusion.Maui.DataForm
{
    /// <summary>
    /// How a data form item shows its label and editor.
    /// </summary>
    public enum DataFormLayoutType
    {
        /// <summary>
        /// The label stands beside or above the editor.
        /// </summary>
        Default,

        /// <summary>
        /// The editor sits in a text input layout whose hint is the label.
        /// </summary>
        TextInputLayout,
    }

    /// <summary>
    /// When a data form validates an item's value.
    /// </summary>
    public enum DataFormValidationMode
    {
        /// <summary>
        /// When the item's editor loses focus.
        /// </summary>
        LostFocus,

        /// <summary>
        /// Each time the item's value is committed.
        /// </summary>
        PropertyChanged,

        /// <summary>
        /// Only when <see cref="SfDataForm.Validate"/> is called.
        /// </summary>
        Explicit,
    }

    /// <summary>
    /// The kind of editor an item shows.
    /// </summary>
    internal enum DataFormEditorType
    {
        Text,
        Password,
        MultilineText,
        MaskedText,
        RadioGroup,
        Date,
        Time,
        Custom,
    }

    /// <summary>
    /// Where an item's label stands in the default layout.
    /// </summary>
    internal enum DataFormLabelPosition
    {
        Left,
        Top,
    }

    /// <summary>
    /// The unit of a <see cref="DataFormItemLength"/>.
    /// </summary>
    public enum DataFormItemLengthUnitType
    {
        /// <summary>
        /// A fixed length in device-independent units.
        /// </summary>
        Absolute,

        /// <summary>
        /// A share of the remaining length.
        /// </summary>
        Star,
    }
}
