using Syncfusion.Maui.DataForm;

namespace SampleBrowser.Maui.Popup.SfPopup
{
    /// <summary>
    /// Makes the sign-up form check each field as its value is committed, as the other forms of
    /// the samples do, so a mistake shows before the user signs up.
    /// </summary>
    public class DataFormBehavior : Behavior<SfDataForm>
    {
        /// <summary>
        /// Sets the form to validate each field on commit.
        /// </summary>
        /// <param name="bindable">The sign-up form.</param>
        protected override void OnAttachedTo(SfDataForm bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.ValidationMode = DataFormValidationMode.PropertyChanged;
        }
    }
}
