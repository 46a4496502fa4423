namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Enumeration of different types of editor actions.
    /// </summary>
    enum ActionType
    {
        /// <summary>
        /// Records which kind of edit an undo or redo step represents.
        /// </summary>
        TextInsert,
        TextDelete,
        FormatChange,
        MediaInsert,
        MediaDelete,
        TableOperation,
        LinkOperation,
        ContentReplace,
        PasteOperation
    }
}
