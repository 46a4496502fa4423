namespace Syncfusion.Maui.DataForm
{
    /// <summary>
    /// What an item learns from its data form.
    /// </summary>
    internal interface IDataFormInfo
    {
        /// <summary>
        /// Gets a value indicating whether the data form's theme is in the app's resources.
        /// </summary>
        bool IsAppliedTheme { get; }
    }

    /// <summary>
    /// The colours an item's view draws its editor's border with.
    /// </summary>
    internal interface IDataFormItemInfo
    {
        /// <summary>
        /// Gets the border colour of an enabled editor.
        /// </summary>
        Color? EditorBorderColor { get; }

        /// <summary>
        /// Gets the border colour of a disabled editor.
        /// </summary>
        Color? DisabledEditorBorderColor { get; }
    }
}
