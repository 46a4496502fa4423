/*
 * Sample page whose constructor only builds the controls declared in its XAML, with no added
 * behaviour.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Chat;

namespace SampleBrowser.Maui.Chat.SfChat
{
    public partial class GettingStarted : SampleView
    {
        public GettingStarted()
        {
            InitializeComponent();
        }
    }
}
