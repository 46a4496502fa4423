using System.Collections.ObjectModel;

namespace Syncfusion.Maui.RichTextEditor
{
    /// <summary>
    /// Represents a collection of items inside the RichTextEditor toolbar.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A collection of <see cref="RichTextToolbarItem" /> items that contains information about toolbar item.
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
    public class RichTextEditorToolBarItemCollection : ObservableCollection<RichTextToolbarItem>
    {
        #region Constructor


        /// <summary>
        /// Initializes a new instance of the <see cref="RichTextEditorToolBarItemCollection"/> class.
        /// </summary>
        public RichTextEditorToolBarItemCollection()
        {

        }

        #endregion
    }
}
