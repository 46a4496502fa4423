/*
 * Drives the smart-component samples through the host and checks that, with no AI service
 * reachable, each sample falls back to its offline data. Each test opens a sample page and locates
 * controls by type, StyleId, text, automation id or binding context. It raises clicks and taps on
 * those controls directly, then reads the results back from the controls and from the page's
 * binding contexts. The assist-view helper types a request, taps send, and waits until the request
 * and its response appear as a pair.
 */
using SampleBrowser.Maui.Host;
using SampleBrowser.Maui.SmartComponents.SmartComponents;
using Syncfusion.Maui.AIAssistView;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Chat;
using Syncfusion.Maui.Chat.Internals;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.DataForm;
using Syncfusion.Maui.Popup;
using Syncfusion.Maui.Scheduler;
using Xunit;
using static SampleBrowser.Maui.Tests.AppThread;

namespace SampleBrowser.Maui.Tests
{
    public class SmartComponentsTests
    {
        /// <summary>
        /// Start of the label shown when a prompt has no offline match; it is matched with
        /// StartsWith, so any text after it is ignored.
        /// </summary>
        private const string OfflineNote = "The Azure API key or endpoint is missing or incorrect.";

        /// <summary>
        /// Starts the host and opens the named sample from the SmartComponents group, cast to
        /// SamplePage so tests can reach its Sample content and binding context.
        /// </summary>
        private static SamplePage Open(string sample) => (SamplePage)HostPlatform.Open(HostPlatform.Start(), "SmartComponents", sample);

        /// <summary>
        /// Returns the first T under root whose StyleId equals the given id; what happens when
        /// nothing matches is up to Find.
        /// </summary>
        private static T Named<T>(Element root, string styleId) where T : Element => Find<T>(root, view => view.StyleId == styleId);

        /// <summary>
        /// Raises the button's Clicked event through IButtonController, without a tap at a screen
        /// position.
        /// </summary>
        private static void Click(Button button) => ((IButtonController)button).SendClicked();

        // Sends a request as the user and waits for its response, which the sample dispatches.
        private static string Send(SfAIAssistView view, string text)
        {
            // The count is taken before sending, so the new request lands at index count and its
            // response at count + 1 even when earlier exchanges remain; with 2 items already, they
            // land at 2 and 3.
            var count = view.AssistItems.Count;
            Find<ChatEditorView>(view).Text = text;
            // A tap inside the send control at (5, 5) submits the editor text as a request.
            Find<SendMessageView>(view).SendTap(new Point(5, 5));
            // Blocks until both items are appended; how long it waits for a response that never
            // comes is up to WaitFor.
            WaitFor(() => view.AssistItems.Count >= count + 2);

            Assert.Equal(text, view.AssistItems[count].Text);
            // The response must point back to this exact request item, not merely follow it.
            Assert.Same(view.AssistItems[count], view.AssistItems[count + 1].RequestItem);
            return view.AssistItems[count + 1].Text;
        }

        /// <summary>
        /// The data form samples use a Grid as their content, and its binding context holds the
        /// visibility flags the tests check.
        /// </summary>
        private static DataFormGeneratorModel Model(SamplePage page) => (DataFormGeneratorModel)((Grid)page.Sample.Content).BindingContext;

        /// <summary>
        /// Field names come back in form order, and items that are not DataFormItem are skipped, so
        /// the expected arrays check order as well as names.
        /// </summary>
        private static string[] Fields(SfDataForm form) => form.Items.OfType<DataFormItem>().Select(item => item.FieldName).ToArray();

        [Fact]
        public void TheSmartSchedulerBooksTheNamedPersonsFirstFreeTimeFromOfflineData()
        {
            OnUiThread(() =>
            {
                var page = Open("GettingStarted");
                var scheduler = Find<SfScheduler>(page);
                var view = Find<SfAIAssistView>(page);
                // This is the sample's own collection, so bookings show up here as they are added;
                // it starts with eight appointments.
                var appointments = (ICollection<SchedulerAppointment>)scheduler.AppointmentsSource!;
                Assert.Equal(8, appointments.Count);

                // Opening the assistant shows both the view and its header border; the header then
                // turns off after the first exchange.
                Find<SfButton>(page, button => button.StyleId == "aibutton").SendTap(new Point(5, 5));
                Assert.True(view.IsVisible);
                Assert.True(Named<Border>(page, "headerView").IsVisible);
                Assert.True(view.ShowHeader);

                // Emma's review is at 9:00 and Liam's at 10:00, so Liam is free first at 9:00.
                Assert.Equal("The AI service is offline, so the request was read from offline data. Booked Liam from 09:00 to 09:30 today.", Send(view, "Book a meeting with liam"));
                Assert.False(view.ShowHeader);
                var booked = appointments.Last();
                // The new booking is the last appointment: its subject, a start at 9:00 today, and
                // resource id 2 for the person named.
                Assert.Equal(("Meeting with Liam", DateTime.Today.AddHours(9), 2), (booked.Subject, booked.StartTime, (int)booked.ResourceIds!.Single()));

                // Refresh empties the conversation, and close hides both the view and the header
                // border.
                Click(Named<Button>(page, "refreshButton"));
                Assert.Empty(view.AssistItems);
                Click(Named<Button>(page, "close"));
                Assert.False(view.IsVisible);
                Assert.False(Named<Border>(page, "headerView").IsVisible);
            });
        }

        [Fact]
        public void TheSmartSchedulerSkipsBusyTimesAndAsksForANameItKnows()
        {
            OnUiThread(() =>
            {
                var page = Open("GettingStarted");
                var view = Find<SfAIAssistView>(page);

                // A request that names no known person gets a reply listing the names it can book.
                Assert.EndsWith("Name one of Emma, Liam, Olivia, Noah to book their first free time today.", Send(view, "Book a meeting with the team"));

                // Emma is busy from 9:00 to 10:00: her first free half hours follow it.
                Send(view, "Meet Emma");
                // The first request took the first free half-hour after the busy hour, so the
                // repeat must land on the next half-hour, 10:30.
                Assert.EndsWith("Booked Emma from 10:30 to 11:00 today.", Send(view, "Meet Emma again"));

                var model = (SchedulerViewModel)page.Sample.BindingContext;
                // Books filler meetings for the first resource until BookFirstFreeTime returns
                // null, which means the day is full; the call does the work, so the body is empty.
                while (model.BookFirstFreeTime(model.Resources[0], "Busy") != null)
                {
                }

                // With the day full, the assistant replies that no time is left instead of
                // booking.
                Assert.EndsWith("Emma has no free time left today.", Send(view, "Meet Emma"));
            });
        }

        [Theory]
        [InlineData("DataFormDesktopUI")]
        [InlineData("DataFormMobileUI")]
        public void ATappedTemplateCreatesItsFormFromOfflineData(string sample)
        {
            var page = Open(sample);
            // Matching the exact Editor type skips any editors derived from it.
            var editor = Find<Editor>(page, e => e.GetType() == typeof(Editor));
            var create = Find<Button>(page, button => button.Text == "\uE784");

            // Tapping a template card, found by its bound template's title, fills the prompt and
            // enables create.
            HostPlatform.Tap(Find<Border>(page, border => border.BindingContext is DataFormTemplate { Title: "Job Application" }));
            Assert.Equal("Create a job application form with name, email, position and experience.", editor.Text);
            Assert.True(create.IsEnabled);
            Click(create);

            var model = Model(page);
            var form = Find<SfDataForm>(page);
            Assert.Equal(new[] { "Name", "Email", "Position", "Years of Experience" }, Fields(form));
            // Each generated field renders one Entry, so four fields give four entries.
            Assert.Equal(4, form.GetVisualTreeDescendants().OfType<Entry>().Count());
            Assert.Contains(page.GetVisualTreeDescendants().OfType<Label>(), label => label.Text == "Job Application");
            // After creation the prompt view and the offline note hide, while the form and its
            // submit button show.
            Assert.Equal((false, true, false, true), (model.ShowInputView, model.ShowDataForm, model.ShowOfflineLabel, model.ShowSubmitButton));
        }

        [Theory]
        [InlineData("DataFormDesktopUI")]
        [InlineData("DataFormMobileUI")]
        public void SavingAGeneratedFormReportsItsEmptyFieldsAndOnceFilledItsSuccess(string sample)
        {
            var page = Open(sample);
            // The indexes below assume the layouts follow field order, with the first filled and
            // the next three hinted Email, Phone and Message.
            Find<Editor>(page, e => e.GetType() == typeof(Editor)).Text = "A contact form";
            Click(Find<Button>(page, button => button.Text == "\uE784"));
            var form = Find<SfDataForm>(page);
            var save = Find<Button>(page, button => button.Text == "Save");
            var popup = Find<SfPopup>(page);
            var layouts = form.GetVisualTreeDescendants().OfType<SfTextInputLayout>().ToList();

            ((Entry)layouts[0].Content).Text = "Jane";
            // Saving with three empty fields opens the popup with a warning and sets an error on
            // each empty layout.
            Click(save);
            Assert.True(popup.IsOpen);
            Assert.Equal("Please fill in every field!", ((Label)popup.Content).Text);
            Assert.Equal(new[] { "Email", "Phone", "Message" }, layouts.Where(layout => layout.HasError).Select(layout => layout.Hint));
            Assert.Equal("Please enter the email", layouts[1].ErrorText);

            ((Entry)layouts[1].Content).Text = "jane@example.com";
            ((Entry)layouts[2].Content).Text = "555 0100";
            ((Entry)layouts[3].Content).Text = "Hello";
            // Once all four fields are filled, the same popup reports success, every error clears,
            // and the values are readable from the data object by field name.
            Click(save);
            Assert.Equal("Your form has been saved!", ((Label)popup.Content).Text);
            Assert.DoesNotContain(layouts, layout => layout.HasError);
            Assert.Equal("jane@example.com", ((DataFormFieldValues)form.DataObject!)["Email"]);
        }

        [Fact]
        public void TheMobileCreateWithNoPromptCreatesNothing()
        {
            var page = Open("DataFormMobileUI");
            var create = Find<Button>(page, button => button.Text == "\uE784");

            // An empty prompt leaves create disabled, and a click still changes nothing: the input
            // view stays and the form has no items.
            Assert.False(create.IsEnabled);
            Click(create);
            var model = Model(page);
            Assert.Equal((true, false), (model.ShowInputView, model.ShowDataForm));
            Assert.Empty(Find<SfDataForm>(page).Items);
        }

        [Fact]
        public void APromptWithoutOfflineDataShowsTheOfflineNoteAndTheAssistantCreatesFromOfflineData()
        {
            OnUiThread(() =>
            {
                var page = Open("DataFormDesktopUI");
                var editor = Find<Editor>(page, e => e.GetType() == typeof(Editor));
                var create = Find<Button>(page, button => button.Text == "\uE784");
                var model = Model(page);

                // Whitespace alone keeps create disabled.
                editor.Text = "   ";
                Assert.False(create.IsEnabled);
                editor.Text = "Create a hotel booking form";
                // A prompt that matches no offline template yields an empty form and shows the
                // offline note in place of the submit button.
                Click(create);

                var form = Find<SfDataForm>(page);
                Assert.Empty(form.Items);
                Assert.True(model.ShowOfflineLabel);
                Assert.False(model.ShowSubmitButton);
                Assert.True(Find<Label>(page, label => label.Text?.StartsWith(OfflineNote) == true).IsVisible);

                // The first SfButton found on the page opens the assistant.
                Find<SfButton>(page).SendTap(new Point(5, 5));
                Assert.True(model.ShowAssistView);
                var view = Find<SfAIAssistView>(page);

                // A request that matches no template lists the offline forms; the next request
                // shows that matching ignores case and surrounding words.
                Assert.Equal("The AI service is offline. Offline data can create these forms: Contact Form, Job Application, Event Registration.", Send(view, "A hotel booking form"));
                Assert.Equal("The Event Registration form has been created from offline data.", Send(view, "Please make an EVENT registration form"));
                Assert.Equal(new[] { "Name", "Email", "Event", "Number of Guests" }, Fields(form));
                // Creating a form from the assistant hides the offline note again.
                Assert.False(model.ShowOfflineLabel);

                // These glyph buttons clear the conversation and then close the assistant.
                Click(Find<Button>(page, button => button.Text == "\uE72B"));
                Assert.Empty(view.AssistItems);
                Click(Find<Button>(page, button => button.Text == "\uE70B"));
                Assert.False(model.ShowAssistView);
            });
        }

        [Theory]
        [InlineData("FeedbackFormDesktopView")]
        [InlineData("FeedbackFormMobileView")]
        public void ACopiedSampleFillsTheFeedbackFormFromOfflineDataAndSubmits(string sample)
        {
            var page = Open(sample);
            var form = Named<SfDataForm>(page, "feedbackForm");
            var popup = Named<SfPopup>(page, "popup");
            // The online paste button stays hidden, so only the offline filling path is exercised.
            Assert.False(Named<Button>(page, "onlineSmartPaste").IsVisible);

            // Submitting the form while it is empty asks for the required details.
            Click(Named<Button>(page, "submitButton"));
            Assert.Equal("Please enter the required details.", ((Label)popup.Content).Text);

            // Copying a sample puts its text on the clipboard and fills the form from that
            // sample's offline feedback.
            Click(Find<Button>(page, button => button.AutomationId == "CopiedButton2"));

            // The clipboard must hold exactly the label's text; .Result blocks on the asynchronous
            // read.
            Assert.Equal(Named<Label>(page, "InputData2").Text, Clipboard.Default.GetTextAsync().Result);
            var feedback = (FeedbackForm)form.DataObject!;
            Assert.Equal(("Carlos Diaz", "carlos.diaz@example.com", "Photo Studio", "5.1"), (feedback.Name, feedback.Email, feedback.ProductName, feedback.ProductVersion));
            // The first Entry shows the name, so the visible form reflects the new data object as
            // well.
            Assert.Equal("Carlos Diaz", form.GetVisualTreeDescendants().OfType<Entry>().First().Text);

            Click(Named<Button>(page, "submitButton"));
            Assert.Equal("Feedback submitted successfully!", ((Label)popup.Content).Text);
            Assert.True(popup.IsOpen);
        }

        [Fact]
        public void TheMobileFeedbackFormsToggleHidesAndShowsTheSampleTexts()
        {
            var page = Open("FeedbackFormMobileView");
            var texts = Named<ScrollView>(page, "ScrollView_Mobile");

            // Each click flips the visibility of the sample texts.
            Click(Named<Button>(page, "CopiedDataViewButton"));
            Assert.False(texts.IsVisible);
            Click(Named<Button>(page, "CopiedDataViewButton"));
            Assert.True(texts.IsVisible);
        }

        [Fact]
        public void ATextThatIsNoSampleHasNoOfflineFeedback()
        {
            // Text that is not a sample gives null, while a known sample gives a distinct object
            // on each call.
            Assert.Null(FeedbackFormModel.GetOfflineFeedback("Hello"));
            var first = FeedbackFormModel.GetOfflineFeedback(new FeedbackFormModel().FeedbackForm1)!;
            Assert.NotSame(first, FeedbackFormModel.GetOfflineFeedback(new FeedbackFormModel().FeedbackForm1));
            Assert.Equal("Alice Brown", first.Name);
        }
    }
}
