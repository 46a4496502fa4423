namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Specifies the kind of change made to a table in the rich text editor.
    /// </summary>
    public enum TableChangedAction
    {
        /// <summary>
        /// Indicates that a table was created.
        /// </summary>
        Created,

        /// <summary>
        /// Indicates that a table was deleted.
        /// </summary>
        Deleted,

        /// <summary>
        /// Indicates that a table was modified.
        /// </summary>
        Modified
    }
}
