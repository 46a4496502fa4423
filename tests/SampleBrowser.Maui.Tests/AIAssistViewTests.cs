/*
 * Drives the AI AssistView samples through the sample browser host, always inside OnUiThread. Each
 * test opens a sample page, takes the first SfAIAssistView in its visual tree, and acts as a user
 * would: it types into the control's ChatEditorView and taps its SendMessageView, or runs the
 * sample view model's commands. It then checks AssistItems, the rendered page text and the views
 * in the tree. With no AI service reachable, answers come from an offline path, so a test first
 * sees the request alone and then waits for the count to grow before it checks the reply.
 */
using SampleBrowser.Maui.AIAssistView.SfAIAssistView;
using SampleBrowser.Maui.Host;
using Syncfusion.Maui.AIAssistView;
using Syncfusion.Maui.AIAssistView.Internals;
using Syncfusion.Maui.Chat;
using Syncfusion.Maui.Chat.Internals;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Xunit;
using static SampleBrowser.Maui.Tests.AppThread;
using AssistView = Syncfusion.Maui.AIAssistView.SfAIAssistView;

namespace SampleBrowser.Maui.Tests
{
    public class AIAssistViewTests
    {
        /// <summary>
        /// Starts a new host window, opens the named sample under "AIAssistView", casts the page to
        /// SamplePage and returns it together with the first SfAIAssistView found among its
        /// descendants.
        /// </summary>
        private static (SamplePage Page, AssistView View) Open(string sample, string name = "sfAIAssistView")
        {
            var page = (SamplePage)HostPlatform.Open(HostPlatform.Start(), "AIAssistView", sample);
            return (page, page.GetVisualTreeDescendants().OfType<AssistView>().First());
        }

        /// <summary>
        /// Sets the editor's text first, because the send view acts on what the editor holds. It
        /// then taps the send view at (5, 5), a point inside it, so the control's own send path
        /// runs.
        /// </summary>
        private static void Send(AssistView view, string text)
        {
            Find<ChatEditorView>(view).Text = text;
            Find<SendMessageView>(view).SendTap(new Point(5, 5));
        }

        /// <summary>
        /// Both parts of the condition are needed. The count alone could be reached by an item that
        /// is still a request, for example when the ControlTemplateDemo greeting is at 0 and the
        /// request at 1. The wait therefore ends only when the last item is an answer.
        /// </summary>
        private static void WaitForResponse(AssistView view, int count) => WaitFor(() => view.AssistItems.Count == count && !view.AssistItems[^1].IsRequested);

        /// <summary>
        /// The test treats a ResponseLoaderView in the control's tree as the sign that a response
        /// is still awaited.
        /// </summary>
        private static bool IsAwaiting(AssistView view) => view.GetVisualTreeDescendants().OfType<ResponseLoaderView>().Any();

        /// <summary>
        /// Matches the action icon by three things: its StyleId names the action ("copy", "like",
        /// "dislike", "retry"), it is bound to the given item, and its type name is
        /// "ActionIconView". It then taps it like a user.
        /// </summary>
        private static void Act(AssistView view, IAssistItem item, string action) =>
            Find<View>(view, v => v.StyleId == action && v.BindingContext == item && v.GetType().Name == "ActionIconView").SendTap(new Point(5, 5));

        [Fact]
        public void ARequestIsShownAndAnsweredByTheOfflinePath()
        {
            // Checks the request before waiting for the reply. It is added at once and flagged
            // IsRequested, the editor is emptied, and the loader shows. The offline answer then
            // starts with the unreachable-service text, quotes the request, and points back to it
            // through RequestItem.
            OnUiThread(() =>
            {
                var (page, view) = Open("GettingStarted");

                Send(view, "What is the capital of France?");

                var request = Assert.Single(view.AssistItems);
                Assert.True(request.IsRequested);
                Assert.Equal("What is the capital of France?", request.Text);
                Assert.Equal(string.Empty, Find<ChatEditorView>(view).Text);
                Assert.Equal(request, Find<RequestItemTemplate>(view).BindingContext);
                Assert.True(IsAwaiting(view));

                WaitForResponse(view, 2);
                var response = view.AssistItems[1];
                Assert.StartsWith("The AI service can't be reached", response.Text);
                Assert.Contains("\"What is the capital of France?\"", response.Text);
                Assert.Same(request, response.RequestItem);
                Assert.False(IsAwaiting(view));
                Assert.Contains(response.Text, Find<ResponseItemTemplate>(view).GetVisualTreeDescendants().OfType<Label>().Select(label => label.Text));
                Assert.Contains("can't be reached", PageText.Render(page));
            });
        }

        [Fact]
        public void ABlankRequestIsNotSent()
        {
            OnUiThread(() =>
            {
                var (_, view) = Open("GettingStarted");

                // Text that is only spaces and a line break adds no item, and the view styled
                // "sendView" stays disabled.
                Send(view, "  \n ");

                Assert.Empty(view.AssistItems);
                Assert.False(Find<View>(view, v => v.StyleId == "sendView").IsEnabled);
            });
        }

        [Fact]
        public void ATappedHeaderTopicIsSentAsARequest()
        {
            OnUiThread(() =>
            {
                var (page, view) = Open("GettingStarted");
                // The header topic's label is found by its text. The tap gesture sits on the
                // label's grandparent, so the test runs that recognizer's command with its own
                // parameter, as a tap would.
                var label = page.GetVisualTreeDescendants().OfType<Label>().First(l => l.Text == "Explain async and await in C#");
                var tap = ((View)label.Parent.Parent).GestureRecognizers.OfType<TapGestureRecognizer>().Single();

                tap.Command.Execute(tap.CommandParameter);

                Assert.Equal("Explain async and await in C#", view.AssistItems[0].Text);
                WaitForResponse(view, 2);
            });
        }

        [Fact]
        public void CopyPutsTheResponseOnTheClipboardAndRatingsAreKept()
        {
            OnUiThread(() =>
            {
                var (_, view) = Open("GettingStarted");
                Send(view, "Hello");
                WaitForResponse(view, 2);
                var response = view.AssistItems[1];

                // Reads the clipboard synchronously through Result, so the assertion sees the text
                // the copy action has just placed there.
                Act(view, response, "copy");
                Assert.Equal(response.Text, Clipboard.Default.GetTextAsync().Result);

                Act(view, response, "like");
                Assert.True(response.IsLiked);
                // Like and dislike act on the same flag: a dislike after a like leaves IsLiked
                // false.
                Act(view, response, "dislike");
                Assert.False(response.IsLiked);
            });
        }

        [Fact]
        public void RetryReplacesTheResponse()
        {
            OnUiThread(() =>
            {
                var (_, view) = Open("GettingStarted");
                Send(view, "Hello");
                WaitForResponse(view, 2);
                var first = view.AssistItems[1];

                // Retry removes the old response and shows the loader again. The new answer is
                // another object with the same text, which matches an offline reply that depends
                // only on the request.
                Act(view, first, "retry");

                Assert.DoesNotContain(first, view.AssistItems);
                Assert.True(IsAwaiting(view));
                WaitForResponse(view, 2);
                Assert.NotSame(first, view.AssistItems[1]);
                Assert.Equal(first.Text, view.AssistItems[1].Text);
            });
        }

        [Fact]
        public void StopRespondingDropsTheAwaitedResponse()
        {
            OnUiThread(() =>
            {
                var (_, view) = Open("GettingStarted");
                Send(view, "Tell me a long story");
                // The "Stop responding" chip is found by its string binding context. Its
                // grandparent must be visible while a response is awaited.
                var stop = Find<SfChip>(view, chip => chip.BindingContext as string == "Stop responding");
                Assert.True(((View)stop.Parent.Parent).IsVisible);

                stop.SendTap(new Point(5, 5));

                Assert.False(IsAwaiting(view));
                // Gives a late response 1500 ms to arrive. The single remaining item shows that
                // the dropped answer was never added.
                Pause(1500);
                Assert.Single(view.AssistItems);
            });
        }

        [Fact]
        public void TheCustomEditorSendsItsTextAndStartsANewChat()
        {
            OnUiThread(() =>
            {
                var (page, view) = Open("CustomEditor");
                // Reads the sample's view model to follow its bound state. The send icon is off
                // while the editor is empty and comes on once InputText, bound to the editor, has
                // text.
                var viewModel = (GettingStartedViewModel)page.Sample.BindingContext;
                var editor = Find<CustomStyleEditor>(view);
                Assert.False(viewModel.EnableSendIcon);

                editor.Text = "Summarise my notes";
                Assert.Equal("Summarise my notes", viewModel.InputText);
                Assert.True(viewModel.EnableSendIcon);
                viewModel.SendButtonCommand.Execute(null);

                Assert.Equal("Summarise my notes", view.AssistItems[0].Text);
                Assert.Equal(string.Empty, editor.Text);
                WaitForResponse(view, 2);
                Assert.True(viewModel.IsNewChatViewVisible);

                // Text that ends with a line break is sent with no command. The request is stored
                // without the break and the editor is emptied, so item 2 is the request and item 3
                // its answer.
                editor.Text = "And now with Enter\n";
                WaitFor(() => view.AssistItems.Count == 3);
                Assert.Equal("And now with Enter", view.AssistItems[2].Text);
                Assert.Equal(string.Empty, editor.Text);
                WaitForResponse(view, 4);

                // A new chat empties AssistItems and brings the header back, whose greeting text
                // then appears in the rendered page.
                viewModel.NewChatTappedCommand.Execute(null);
                Assert.Empty(view.AssistItems);
                Assert.True(viewModel.IsHeaderVisible);
                Assert.Contains("How can I help you?", PageText.Render(page));
            });
        }

        [Fact]
        public void TheCustomEditorsChipsAndAttachmentMenuWork()
        {
            OnUiThread(() =>
            {
                var (page, view) = Open("CustomEditor");
                var viewModel = (GettingStartedViewModel)page.Sample.BindingContext;

                // The attachment command toggles the popup. The first call shows the upload
                // option, and the second call closes it again.
                viewModel.AttachmentButtonCommand.Execute(null);
                Assert.Contains("Upload from computer", PageText.Render(page));
                viewModel.AttachmentButtonCommand.Execute(null);
                Assert.False(viewModel.IsAttachmentPopupOpen);

                // A suggestion chip's text is sent as a request as soon as the chip is tapped.
                Find<SfChip>(view, chip => chip.Text == "Write a polite meeting reminder").SendTap(new Point(5, 5));
                Assert.Equal("Write a polite meeting reminder", view.AssistItems[0].Text);
                WaitForResponse(view, 2);
            });
        }

        [Fact]
        public void TheControlTemplateDemoSwitchesBetweenChatAndCompose()
        {
            OnUiThread(() =>
            {
                var (page, view) = Open("ControlTemplateDemo");
                var viewModel = (ControlTemplateViewModel)page.Sample.BindingContext;
                var compose = Find<ComposeView>(view);
                var chat = Find<AssistViewChat>(view);
                // This sample starts with one item, a greeting. Compose mode hides the chat's
                // parent and the control's header. Picking a tone chip sets PreferredTone, and
                // going back to chat restores both views.
                Assert.Single(view.AssistItems);
                Assert.False(compose.IsVisible);

                viewModel.ComposeTappedCommand.Execute(null);
                Assert.True(compose.IsVisible);
                Assert.False(((View)chat.Parent).IsVisible);
                Assert.False(view.ShowHeader);
                Find<SfChip>(compose, chip => chip.Text == "Casual").SendTap(new Point(5, 5));
                Assert.Equal("Casual", viewModel.PreferredTone!.ToneContent);

                viewModel.ChatTappedCommand.Execute(null);
                Assert.False(compose.IsVisible);
                Assert.True(view.ShowHeader);
                Assert.True(viewModel.IsActiveChatView);
            });
        }

        [Fact]
        public void TheControlTemplateDemoAnswersAndRefreshes()
        {
            OnUiThread(() =>
            {
                var (page, view) = Open("ControlTemplateDemo");

                Send(view, "Draft a welcome note");
                // The count is 3 here because the greeting is item 0 and the request item 1, so
                // the answer is item 2.
                WaitForResponse(view, 3);
                Assert.StartsWith("The AI service can't be reached", view.AssistItems[2].Text);
                Assert.Contains("\"Draft a welcome note\"", view.AssistItems[2].Text);

                // The page's "refreshIcon" button, found on the page and not inside the control,
                // brings the conversation back to a single item.
                Find<Syncfusion.Maui.Buttons.SfButton>(page, button => button.StyleId == "refreshIcon").SendTap(new Point(5, 5));
                Assert.Single(view.AssistItems);
            });
        }

        [Fact]
        public void TheControlTemplateDemosHeaderRefreshStartsTheConversationAgain()
        {
            OnUiThread(() =>
            {
                var (_, view) = Open("ControlTemplateDemo");
                var greeting = view.AssistItems.Single();
                Send(view, "Draft a welcome note");
                WaitForResponse(view, 3);

                // The header's "refresh" button inside the control keeps the original greeting
                // object and removes the later request and answer.
                Find<Syncfusion.Maui.Buttons.SfButton>(view, button => button.StyleId == "refresh").SendTap(new Point(5, 5));
                Assert.Same(greeting, view.AssistItems.Single());
            });
        }
    }
}
