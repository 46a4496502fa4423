/*
 * Each nested class is a loader whose LoadDataTemplate method InitializeComponent assigns to a
 * DataTemplate's LoadTemplate, so the template calls it whenever it needs a button's content and
 * gets a new view from ButtonContents on each call. InitializeComponent also sets root to the page
 * and parentValues to the template, its button, the grid and the page, in that order.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Buttons.Button
{
    /// <content>
    /// The loaders of the templated buttons' contents that the code-built view makes, each with
    /// the page and the elements around its template.
    /// </content>
    public partial class GettingStartedMobile : SampleView
    {
        private sealed class IconTextContentTemplate
        {
            internal GettingStartedMobile root;
            internal object[] parentValues;

            /// <summary>
            /// Calls the same builder as TextIconContentTemplate with a different caption and the
            /// opposite flag.
            /// </summary>
            internal object LoadDataTemplate() => ButtonContents.IconAndCaption("Icon Text", true);
        }

        private sealed class IconContentTemplate
        {
            internal GettingStartedMobile root;
            internal object[] parentValues;

            /// <summary>
            /// IconContentTemplate and OutlineIconContentTemplate differ only in the color passed
            /// to ButtonContents.Icon.
            /// </summary>
            internal object LoadDataTemplate() => ButtonContents.Icon(Colors.White);
        }

        private sealed class TextIconContentTemplate
        {
            internal GettingStartedMobile root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => ButtonContents.IconAndCaption("Text Icon", false);
        }

        private sealed class OutlineIconContentTemplate
        {
            internal GettingStartedMobile root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => ButtonContents.Icon(Colors.Blue);
        }
    }
}
