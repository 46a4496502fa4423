using System.Windows.Input;

namespace SampleBrowser.Maui.Popup.SfPopup
{
    /// <summary>
    /// The commands of the popup sample's buttons, and the sign-up form's data. Each command takes
    /// the popup it acts on.
    /// </summary>
    public class PopupViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PopupViewModel"/> class.
        /// </summary>
        public PopupViewModel()
        {
            ShowPopupCommand = new Command<Syncfusion.Maui.Popup.SfPopup>(popup => popup.Show());
            AcceptCommand = new Command<Syncfusion.Maui.Popup.SfPopup>(Close);
            DeclineCommand = new Command<Syncfusion.Maui.Popup.SfPopup>(Close);
            SignUpCommand = new Command<Syncfusion.Maui.Popup.SfPopup>(Close);
        }

        /// <summary>Gets the command that shows a popup.</summary>
        public ICommand ShowPopupCommand { get; }

        /// <summary>Gets the command of a popup's accepting button: the popup closes.</summary>
        public ICommand AcceptCommand { get; }

        /// <summary>Gets the command of a popup's declining button: the popup closes.</summary>
        public ICommand DeclineCommand { get; }

        /// <summary>Gets the command of the sign-up form's buttons: the form's popup closes.</summary>
        public ICommand SignUpCommand { get; }

        /// <summary>Gets the data that the full-screen popup's sign-up form edits.</summary>
        public SignUpModel FullScreenModel { get; } = new SignUpModel();

        private static void Close(Syncfusion.Maui.Popup.SfPopup popup)
        {
            popup.IsOpen = false;
        }
    }
}
