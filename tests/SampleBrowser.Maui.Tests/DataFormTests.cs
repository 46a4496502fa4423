/*
 * Runs the data form samples end to end. Each test opens a DataForm sample and looks up its
 * SfDataForm by name, then works through the text input layouts the form generates, one per field,
 * each found by its Hint. Values are typed into each layout's Content. The results are read back
 * from the form's DataObject, from each layout's ErrorText and HasError, or from the text in the
 * sample's popup after its submit button is clicked by name. One theory builds a bare form on its
 * own to compare validation modes.
 */
using SampleBrowser.Maui.DataForm.SfDataForm;
using SampleBrowser.Maui.Host;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.DataForm;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Popup;
using Xunit;

namespace SampleBrowser.Maui.Tests
{
    public class DataFormTests
    {
        /// <summary>
        /// The expected hints are joined with '|' so one InlineData string can list them in display
        /// order.
        /// </summary>
        [Theory]
        [InlineData("ContactForm", "contactForm", "First name|Last name|Mobile number|Landline number|Address|City|State|Zip code|Email")]
        [InlineData("FeedbackForm", "feedbackForm", "Name|Email|How would you rate the training?|Comments")]
        [InlineData("PaymentForm", "paymentForm", "Card number|Expiry date|CVV|Name on card")]
        [InlineData("SignInForm", "signInForm", "Email|Password")]
        public void EachFormOpensWithOneItemPerFieldLabelledAsItsAttributesSay(string sample, string formName, string labels)
        {
            var (_, form) = Open(sample, formName);

            // Comparing the whole sequence checks both how many items the form generates and their
            // order.
            Assert.Equal(labels.Split('|'), Layouts(form).Select(layout => layout.Hint));
        }

        [Fact]
        public void TheContactFormShowsItsPictureAndGroupsWithTheIconsItsHandlerGives()
        {
            var (_, form) = Open("ContactForm", "contactForm");

            // Exactly one image must be present, and the first label in tree order must be its
            // caption.
            Assert.Single(form.GetVisualTreeDescendants().OfType<Image>());
            Assert.Equal("Profile image", form.GetVisualTreeDescendants().OfType<Label>().First().Text);
            // LeadingView as Label gives null for a field without a label icon, which the zip code
            // assertion relies on.
            var icons = Layouts(form).ToDictionary(layout => layout.Hint, layout => layout.LeadingView as Label);
            Assert.Equal("\uE760", icons["First name"]!.Text);
            Assert.Equal("\uE760", icons["Last name"]!.Text);
            Assert.Equal("SyncfusionIcon", icons["Last name"]!.FontFamily);
            Assert.Equal("\uE763", icons["Mobile number"]!.Text);
            Assert.Equal("\uE76E", icons["Address"]!.Text);
            Assert.Equal("\uE744", icons["Email"]!.Text);
            Assert.Null(icons["Zip code"]);

            // The address group's two columns: the address takes two rows of the first, city and
            // state the second, and the zip code the next free cell.
            var address = (Grid)Layout(form, "Address").Parent;
            // A layout's Parent is its group's grid, and two levels further up is the form's
            // single-column grid of groups.
            Assert.Equal(2, address.ColumnDefinitions.Count);
            Assert.Equal(1, ((Grid)address.Parent.Parent).ColumnDefinitions.Count);
            // Each tuple is (Hint, row, column, row span), as read from the Grid attached
            // properties.
            Assert.Equal(
                new[] { ("Address", 0, 0, 2), ("City", 0, 1, 1), ("State", 1, 1, 1), ("Zip code", 2, 0, 1) },
                address.Children.Cast<SfTextInputLayout>().Select(layout => (layout.Hint, Grid.GetRow(layout), Grid.GetColumn(layout), Grid.GetRowSpan(layout))));
        }

        [Fact]
        public void AValueEnteredInAnEditorIsCommittedToTheDataObject()
        {
            var (_, contactForm) = Open("ContactForm", "contactForm");
            var contact = (ContactFormModel)contactForm.DataObject!;
            ((Entry)Editor(contactForm, "First name")).Text = "Jane";
            ((SfMaskedEntry)Editor(contactForm, "Mobile number")).Value = "5551234567";
            ((Editor)Editor(contactForm, "Address")).Text = "12 Main Street";

            // The first name is committed to the model's Name property.
            Assert.Equal("Jane", contact.Name);
            // The mobile number goes in as ten bare digits and must reach the model in its masked
            // form.
            Assert.Equal("(555) 123-4567", contact.Mobile);
            Assert.Equal("12 Main Street", contact.Address);

            var (_, feedbackForm) = Open("FeedbackForm", "feedbackForm");
            var buttons = feedbackForm.GetVisualTreeDescendants().OfType<SfRadioButton>().ToList();
            // A tap on one radio button must both set the Rating enum and leave exactly one button
            // checked.
            buttons.Single(button => button.Text == "Good").SendTap(Point.Zero);

            Assert.Equal(TrainingRating.Good, ((FeedbackFormModel)feedbackForm.DataObject!).Rating);
            Assert.Equal(new[] { "Good" }, buttons.Where(button => button.IsChecked).Select(button => button.Text));
        }

        [Fact]
        public void SavingTheContactFormFailsOnAnEmptyRequiredFieldOrAMalformedEmailAndSucceedsWhenValid()
        {
            var (page, form) = Open("ContactForm", "contactForm");
            // The result popup belongs to the sample and not to the form, so it is looked up
            // through page.Sample.
            var popup = page.Sample.FindByName<SfPopup>("popup");
            ((Entry)Editor(form, "Email")).Text = "jane.example.com";

            // The email error appears as soon as the text changes, before any save.
            Assert.Equal("Please enter a valid email", Layout(form, "Email").ErrorText);
            Click(page, "saveButton");

            Assert.True(popup.IsOpen);
            Assert.Equal("Please check all Mandatory fields!", ((Label)popup.Content).Text);
            // Only the empty required fields and the malformed email carry errors, in form order,
            // while the optional fields stay clean.
            Assert.Equal(new[] { "First name", "Mobile number", "Email" }, Layouts(form).Where(layout => layout.HasError).Select(layout => layout.Hint));
            Assert.Equal("Please enter your first name", Layout(form, "First name").ErrorText);

            ((Entry)Editor(form, "First name")).Text = "Jane";
            ((SfMaskedEntry)Editor(form, "Mobile number")).Value = "5551234567";
            ((Entry)Editor(form, "Email")).Text = "jane@example.com";
            // Once the three failing fields are corrected, the same save must succeed and clear
            // every error.
            Click(page, "saveButton");

            Assert.Equal("Your form submitted successfully!", ((Label)popup.Content).Text);
            Assert.DoesNotContain(Layouts(form), layout => layout.HasError);
        }

        [Fact]
        public void SigningInNeedsAValidEmailAndAPassword()
        {
            var (page, form) = Open("SignInForm", "signInForm");
            var popup = page.Sample.FindByName<SfPopup>("popup");
            // A click with both fields empty must flag each field with its own message.
            Click(page, "signInButton");

            Assert.Equal("Please enter a valid email and password!", ((Label)popup.Content).Text);
            Assert.Equal("Please enter your email", Layout(form, "Email").ErrorText);
            Assert.Equal("Please enter your password", Layout(form, "Password").ErrorText);

            ((Entry)Editor(form, "Email")).Text = "jane@example.com";
            // A valid email clears its error at once, without another submit.
            Assert.False(Layout(form, "Email").HasError);
            Assert.True(((Entry)Editor(form, "Password")).IsPassword);
            ((Entry)Editor(form, "Password")).Text = "secret";
            Click(page, "signInButton");

            Assert.Equal("Signed in successfully!", ((Label)popup.Content).Text);
            // The typed password must reach the model unchanged.
            Assert.Equal("secret", ((SignInFormModel)form.DataObject!).Password);
        }

        [Fact]
        public void PayingChecksTheCardDetails()
        {
            var (page, form) = Open("PaymentForm", "paymentForm");
            var popup = page.Sample.FindByName<SfPopup>("popup");
            ((Entry)Editor(form, "Card number")).Text = "4111 1111 1111 1112";
            ((Entry)Editor(form, "Expiry date")).Text = "13/30";
            ((Entry)Editor(form, "CVV")).Text = "12";
            ((Entry)Editor(form, "Name on card")).Text = "Jane Doe";
            // Each checked field fails one rule: the card number differs from the accepted one
            // only in its last digit, month 13 is out of range, and the CVV has two digits.
            Click(page, "Submit");

            Assert.Equal("Please enter valid card details!", ((Label)popup.Content).Text);
            Assert.Equal("Please enter a valid card number", Layout(form, "Card number").ErrorText);
            Assert.Equal("Please enter the expiry date as MM/YY", Layout(form, "Expiry date").ErrorText);
            Assert.Equal("Please enter the 3 or 4 digits of the CVV", Layout(form, "CVV").ErrorText);

            ((Entry)Editor(form, "Card number")).Text = "4111 1111 1111 1111";
            ((Entry)Editor(form, "Expiry date")).Text = "12/30";
            ((Entry)Editor(form, "CVV")).Text = "123";
            Click(page, "Submit");

            // With the three fields corrected and the name unchanged, the same submit must report
            // success.
            Assert.Equal("Your payment was successful!", ((Label)popup.Content).Text);
        }

        [Fact]
        public void SendingFeedbackNeedsARating()
        {
            var (page, form) = Open("FeedbackForm", "feedbackForm");
            var popup = page.Sample.FindByName<SfPopup>("popup");
            ((Entry)Editor(form, "Name")).Text = "Jane";
            ((Entry)Editor(form, "Email")).Text = "jane@example.com";
            ((Editor)Editor(form, "Comments")).Text = new string('a', 251);
            // The comment is 251 characters, one over the limit, and no rating has been chosen.
            Click(page, "Send");

            Assert.Equal("Please check all Mandatory fields!", ((Label)popup.Content).Text);
            Assert.Equal("Please rate the training", Layout(form, "How would you rate the training?").ErrorText);
            Assert.Equal("Please keep your comments within 250 characters", Layout(form, "Comments").ErrorText);

            // The first radio button is expected to stand for the Excellent rating.
            form.GetVisualTreeDescendants().OfType<SfRadioButton>().First().SendTap(Point.Zero);
            ((Editor)Editor(form, "Comments")).Text = "Clear and useful.";
            Click(page, "Send");

            Assert.Equal("Thank you for your feedback!", ((Label)popup.Content).Text);
            Assert.Equal(TrainingRating.Excellent, ((FeedbackFormModel)form.DataObject!).Rating);
        }

        [Theory]
        [InlineData(DataFormValidationMode.LostFocus, true)]
        [InlineData(DataFormValidationMode.Explicit, false)]
        public void ValuesAreValidatedWhenTheEditorLosesFocusOrOnlyWhenAskedAsTheModeSays(DataFormValidationMode mode, bool validatedOnLeaving)
        {
            // The host must be started before a form can be built outside any sample.
            HostPlatform.Start();
            var form = new SfDataForm { DataObject = new SignInFormModel(), ValidationMode = mode };
            var entry = form.GetVisualTreeDescendants().OfType<Entry>().First();
            // The test relies on the second label in tree order being the email field's error
            // label.
            var errorLabel = form.GetVisualTreeDescendants().OfType<Label>().ElementAt(1);

            // The text has no at sign, so it is invalid, yet setting it alone must not show the
            // error in either mode.
            entry.Text = "jane";
            Assert.False(errorLabel.IsVisible);
            ((IView)entry).IsFocused = true;
            ((IView)entry).IsFocused = false;
            // Focusing and then unfocusing the entry counts as leaving the editor, and only
            // LostFocus mode validates at that point.
            Assert.Equal(validatedOnLeaving, errorLabel.IsVisible);

            // Validate runs in both modes, so even Explicit mode shows the error after this call.
            Assert.False(form.Validate());
            Assert.True(errorLabel.IsVisible);
            Assert.Equal("Please enter a valid email", errorLabel.Text);
        }

        [Fact]
        public void TappingAGroupsHeaderCollapsesAndExpandsItsItems()
        {
            var (_, form) = Open("ContactForm", "contactForm");
            var name = Layout(form, "First name");
            // The group header is the only SfView among the children of the group's container, two
            // parents above the field.
            var header = ((Layout)name.Parent.Parent).Children.OfType<SfView>().Single();

            header.SendTap(Point.Zero);
            Assert.False(((Grid)name.Parent).IsVisible);
            // Items[1] is expected to be the group that holds the name fields.
            Assert.False(((DataFormGroupItem)form.Items[1]).IsExpanded);

            header.SendTap(Point.Zero);
            Assert.True(((Grid)name.Parent).IsVisible);
        }

        /// <summary>
        /// The page is returned with the form because the popup and the submit buttons live on the
        /// sample, outside the form.
        /// </summary>
        private static (SamplePage Page, SfDataForm Form) Open(string sample, string formName)
        {
            var window = HostPlatform.Start();
            var page = Assert.IsType<SamplePage>(HostPlatform.Open(window, "DataForm", sample));
            return (page, page.Sample.FindByName<SfDataForm>(formName));
        }

        private static IEnumerable<SfTextInputLayout> Layouts(SfDataForm form) => form.GetVisualTreeDescendants().OfType<SfTextInputLayout>();

        private static SfTextInputLayout Layout(SfDataForm form, string label) => Layouts(form).Single(layout => layout.Hint == label);

        /// <summary>
        /// Content is the editor inside the layout; callers cast it to the editor type they expect
        /// for that field.
        /// </summary>
        private static View Editor(SfDataForm form, string label) => Layout(form, label).Content!;

        /// <summary>
        /// Buttons here are found by their registered name on the sample, not by their text.
        /// </summary>
        private static void Click(SamplePage page, string name) => ((IButtonController)page.Sample.FindByName<Button>(name)).SendClicked();
    }
}
