namespace SampleBrowser.Maui.RichTextEditor.RichTextEditor
{
    /// <summary>
    /// An entry drawn without its underline or border, such as a note's title.
    /// </summary>
    public class BorderlessEntry : Entry
    {
    }
}
