/*
 * Sample page whose content comes entirely from its paired XAML.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.RichTextEditor;

namespace SampleBrowser.Maui.RichTextEditor.RichTextEditor
{
    public partial class NotesSample : SampleView
    {
        public NotesSample()
        {
            // XAML-named controls exist only after this call.
            InitializeComponent();
        }
    }
}
