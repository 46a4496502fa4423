using Microsoft.Maui.Controls.Internals;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Popup.SfPopup
{
    /// <summary>
    /// Joins the popups of GettingStarted.xaml to the footers and the sign-up form that the
    /// sample builds in code, and gives the footer loaders the page and its names.
    /// </summary>
    public partial class GettingStarted : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GettingStarted"/> class.
        /// </summary>
        public GettingStarted()
        {
            this.InitializeComponent();
            var scope = NameScope.GetNameScope(this);
            this.simple.FooterTemplate = new DataTemplate(new AddAccountFooterTemplate { root = this, pageScope = scope }.LoadDataTemplate);
            this.alertWithIcon.FooterTemplate = new DataTemplate(this.LoadDataTemplate);
            this.blurredbackground.FooterTemplate = new DataTemplate(new ActionButtonsTemplate { parentValues = new object[] { this.blurredbackground, this }, pageScope = scope }.LoadDataTemplate);
            this.fullScreen.ContentTemplate = new DataTemplate(this.CreateSignUpTemplate);
        }

        private sealed partial class AddAccountFooterTemplate
        {
            internal GettingStarted root;
            internal INameScope pageScope, _scope3, _scope129, _scope142;
        }

        private sealed partial class ActionButtonsTemplate
        {
            internal object[] parentValues;
            internal INameScope pageScope, _scope3, _scope206, _scope218;
        }
    }
}
