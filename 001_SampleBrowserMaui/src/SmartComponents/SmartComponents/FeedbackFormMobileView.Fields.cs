/*
 * Declares the controls that the mobile feedback view builds in code and keeps as fields so its
 * other methods can reach them: a data form, the paste and submit buttons, a popup, layout
 * containers, a scroll view, and three numbered buttons with matching labels.
 */
using Syncfusion.Maui.DataForm;
using Syncfusion.Maui.Popup;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// The named elements that <see cref="FeedbackFormMobileView"/> builds in code.
    /// </summary>
    public partial class FeedbackFormMobileView
    {
        private SfDataForm feedbackForm;
        private Button onlineSmartPaste;
        private Button submitButton;
        private SfPopup popup;
        private Grid MobileCopiedData;
        private VerticalStackLayout titleMobile;
        private Grid ChooseMobile;
        private Button CopiedDataViewButton;
        private Label SmartFillMobile;
        private Button CopiedButton1;
        private Button CopiedButton2;
        private Button CopiedButton3;
        private Label InputData1;
        private Label InputData2;
        private Label InputData3;
        private ScrollView ScrollView_Mobile;
    }
}
