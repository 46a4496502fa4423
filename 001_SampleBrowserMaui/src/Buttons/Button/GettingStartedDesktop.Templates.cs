using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Buttons.Button
{
    /// <content>
    /// The contents of the templated buttons that the code-built view makes.
    /// </content>
    public partial class GettingStartedDesktop : SampleView
    {
        private object CreateContentForRow1Column0() => ButtonContents.IconAndCaption("Icon Text", true);

        private object CreateContentForRow1Column1() => ButtonContents.Icon(Colors.White);

        private object CreateContentForRow1Column2() => ButtonContents.IconAndCaption("Text Icon", false);

        private object CreateContentForRow2Column1() => ButtonContents.Icon(Colors.Blue);
    }
}
