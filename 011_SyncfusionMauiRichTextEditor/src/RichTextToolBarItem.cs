namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Represents an individual item in the RichTextEditor's toolbar.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A <see cref="RichTextToolbarItem" /> that contains information about toolbar item.
    /// </para>
    /// <para>
    /// <strong>XAML usage</strong>
    /// </para>
    /// <para>
    /// The following example demonstrates how to declare with <see cref="RichTextToolbarItem" />.
    /// </para>
    /// <code lang="xaml"><![CDATA[
    /// <editor:SfRichTextEditor
    ///     ShowToolbar="True">
    ///     <editor:SfRichTextEditor.ToolbarItems>
    ///         <editor:RichTextToolbarItem Type="Bold" />
    ///     </editor:SfRichTextEditor.ToolbarItems>
    /// </editor:SfRichTextEditor>
    /// ]]></code>
    /// </remarks>
    public class RichTextToolbarItem
    {

        /// <summary>
        /// Gets or sets the <see cref="RichTextToolbarOptions"/> type of the toolbar item.
        /// </summary>
        public RichTextToolbarOptions Type { get; set; }
    }
}
