namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Represents the enumeration options for toolbar items in the rich text editor.
    /// </summary>
    public enum RichTextToolbarOptions
    {
        /// <summary>
        /// Undo
        /// </summary>
        Undo,

        /// <summary>
        /// Redo
        /// </summary>
        Redo,

        /// <summary>
        /// Bold
        /// </summary>
        Bold,

        /// <summary>
        /// Italic
        /// </summary>
        Italic,

        /// <summary>
        /// Underline
        /// </summary>
        Underline,

        /// <summary>
        /// Strikethrough
        /// </summary>
        Strikethrough,

        /// <summary>
        /// Subscript
        /// </summary>
        SubScript,

        /// <summary>
        /// Superscript
        /// </summary>
        SuperScript,

        /// <summary>
        /// Font family
        /// </summary>
        FontFamily,

        /// <summary>
        /// Font size
        /// </summary>
        FontSize,

        /// <summary>
        /// Text color
        /// </summary>
        TextColor,

        /// <summary>
        /// Highlight color
        /// </summary>
        HighlightColor,

        /// <summary>
        /// Paragraph format
        /// </summary>
        ParagraphFormat,

        /// <summary>
        /// Alignment
        /// </summary>
        Alignment,

        /// <summary>
        /// Numbered list
        /// </summary>
        NumberList,

        /// <summary>
        /// Bulleted list
        /// </summary>
        BulletList,

        /// <summary>
        /// Increase indent
        /// </summary>
        IncreaseIndent,

        /// <summary>
        /// Decrease indent
        /// </summary>
        DecreaseIndent,

        /// <summary>
        /// Image
        /// </summary>
        Image,

        /// <summary>
        /// Hyperlink
        /// </summary>
        Hyperlink,

        /// <summary>
        /// Table
        /// </summary>
        Table,

        /// <summary>
        /// Separator
        /// </summary>
        Separator
    }

    /// <summary>
    /// Represents the enumeration options for toolbar positions in the rich text editor.
    /// </summary>
    public enum RichTextEditorToolbarPosition
    {
        /// <summary>
        /// Top position
        /// </summary>
        Top,

        /// <summary>
        /// Bottom position
        /// </summary>
        Bottom
    }

    /// <summary>
    /// Represents the enumeration options for paragraph formats in the rich text editor.
    /// </summary>
    public enum RichTextEditorParagraphFormat
    {
        /// <summary>
        /// Paragraph format
        /// </summary>
        Paragraph,

        /// <summary>
        /// Heading 1 format
        /// </summary>
        Heading1,

        /// <summary>
        /// Heading 2 format
        /// </summary>
        Heading2,

        /// <summary>
        /// Heading 3 format
        /// </summary>
        Heading3,

        /// <summary>
        /// Heading 4 format
        /// </summary>
        Heading4,
    }

    /// <summary>
    /// Represents how image is taken from device in the RichTextEditor.
    /// </summary>
    public enum RichTextEditorImageFormat
    {
        /// <summary>
        /// Load image from storage
        /// </summary>
        Default,
        /// <summary>
        /// Load image as base 64 text
        /// </summary>
        Base64,
    }

    /// <summary>
    /// Represents the behavior of the Enter key in the RichTextEditor.
    /// </summary>
    public enum RichTextEditorEnterKeyBehavior
    {
        /// <summary>
        /// New paragraph &lt;p&gt;content&lt;/p&gt;&lt;p&gt;content&lt;/p&gt;
        /// </summary>
        P,
        /// <summary>
        /// New div &lt;div&gt;content&lt;/div&gt;&lt;div&gt;content&lt;/div&gt;
        /// </summary>
        DIV,
        /// <summary>
        ///  &lt;p&gt; abc&lt;br&gt; def &lt;/p&gt;
        /// </summary>
        BR
    }

    /// <summary>
    /// Represents the enumeration options for text alignment in the rich text editor.
    /// </summary>
    enum SfTextAlignment
    {
        /// <summary>
        /// Left alignment
        /// </summary>
        Left,

        /// <summary>
        /// Center alignment
        /// </summary>
        Center,

        /// <summary>
        /// Right alignment
        /// </summary>
        Right,

        /// <summary>
        /// Justify alignment
        /// </summary>
        Justify
    }
}
