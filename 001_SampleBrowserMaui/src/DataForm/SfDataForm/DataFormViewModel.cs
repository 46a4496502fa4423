namespace SampleBrowser.Maui.DataForm.SfDataForm
{
    /// <summary>
    /// The view model of the data form samples: the data object that each form edits.
    /// </summary>
    public class DataFormViewModel
    {
        /// <summary>
        /// Gets the contact that the contact form edits.
        /// </summary>
        public ContactFormModel ContactFormModel { get; } = new ContactFormModel();

        /// <summary>
        /// Gets the card details that the payment form edits.
        /// </summary>
        public PaymentFormModel PaymentFormModel { get; } = new PaymentFormModel();

        /// <summary>
        /// Gets the credentials that the sign-in form edits.
        /// </summary>
        public SignInFormModel SignInFormModel { get; } = new SignInFormModel();

        /// <summary>
        /// Gets the feedback that the feedback form edits.
        /// </summary>
        public FeedbackFormModel FeedbackFormModel { get; } = new FeedbackFormModel();
    }
}
