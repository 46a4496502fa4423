/*
 * Drives the chat samples inside OnUiThread as a user would: typing into the editor view, tapping
 * the send view, completing the editor, tapping suggestion chips or the "Load more" button. It
 * then checks both chat.Messages and what is rendered: message templates, time-break rows and the
 * text from PageText.Render. Each test opens a fresh sample through Open, which finds the chat
 * named "sfChat". The GettingStarted conversation starts with four messages, and later counts are
 * worked out from that. Replies, the typing indicator and lazy loading finish later, so those
 * tests wait on a condition through WaitFor before asserting.
 */
using SampleBrowser.Maui.Chat.SfChat;
using SampleBrowser.Maui.Host;
using Syncfusion.Maui.Chat;
using Syncfusion.Maui.Chat.Internals;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Inputs;
using Xunit;
using static SampleBrowser.Maui.Tests.AppThread;
using ListViewItem = Syncfusion.Maui.ListView.ListViewItem;
using SfChatView = Syncfusion.Maui.Chat.SfChat;

namespace SampleBrowser.Maui.Tests
{
    public class ChatTests
    {
        private static (SamplePage Page, SfChatView Chat) Open(string sample)
        {
            // A new host window is started for each test; the cast throws if the opened page is
            // not a SamplePage.
            var page = (SamplePage)HostPlatform.Open(HostPlatform.Start(), "Chat", sample);
            return (page, page.Sample.FindByName<SfChatView>("sfChat"));
        }

        /// <summary>
        /// Setting the editor's Text directly is what lets the send view become enabled.
        /// </summary>
        private static void Type(SfChatView chat, string text) => Find<ChatEditorView>(chat).Text = text;

        private static void TapSend(SfChatView chat) => Find<SendMessageView>(chat).SendTap(new Point(10, 10));

        /// <summary>
        /// Only text messages are kept, in conversation order, so [^1] is the newest one.
        /// </summary>
        private static List<string> Texts(SfChatView chat) => chat.Messages.OfType<TextMessage>().Select(message => message.Text).ToList();

        [Fact]
        public void GettingStartedShowsTheConversationWithItsAuthors()
        {
            OnUiThread(() =>
            {
                var (page, chat) = Open("GettingStarted");

                // Each of the four starting messages must appear in the rendered page, not just in
                // the collection.
                var text = PageText.Render(page);
                Assert.Equal(4, chat.Messages.Count);
                foreach (TextMessage message in chat.Messages)
                {
                    Assert.Contains(message.Text, text);
                }

                Assert.Contains("Label Text=\"Andrea\"", text);
                Assert.Contains("Label Text=\"Harrison\"", text);
                Assert.Equal("Nancy", chat.CurrentUser.Name);
                // Exactly one outgoing template means only one of the four starting messages is
                // from the current user, Nancy.
                Assert.Single(chat.GetVisualTreeDescendants().OfType<OutgoingMessageTemplate>());
            });
        }

        [Fact]
        public void EachDayStartsWithATimeBreakAndTheCurrentUsersMessagesShowTheirDeliveryState()
        {
            OnUiThread(() =>
            {
                var (_, chat) = Open("GettingStarted");
                Type(chat, "See you all on Friday.");
                TapSend(chat);

                // Each list row's first child is either a Label for a day's time break or the view
                // of a message, whose text comes from its BindingContext.
                var rows = chat.GetVisualTreeDescendants().OfType<ListViewItem>().Select(row => row[0] is Label timeBreak ? timeBreak.Text : ((TextMessage)((View)row[0]).BindingContext).Text);
                // A date header, in long "D" format, comes before the first message and before
                // each message whose date differs from the one before it.
                var expected = chat.Messages.Cast<TextMessage>().SelectMany((message, index) =>
                    index > 0 && ((TextMessage)chat.Messages[index - 1]).DateTime.Date == message.DateTime.Date
                        ? new[] { message.Text }
                        : new[] { message.DateTime.Date.ToString("D"), message.Text });
                Assert.Equal(expected, rows);
                // The conversation starts the day before, and the message just sent adds today's
                // header.
                Assert.Equal(DateTime.Today.AddDays(-1).ToString("D"), rows.First());
                Assert.Contains(DateTime.Today.ToString("D"), rows);

                var outgoing = chat.GetVisualTreeDescendants().OfType<OutgoingMessageTemplate>().ToList();
                // Nancy's starting message plus the one just sent gives two outgoing views. Each
                // shows a visible "Sent", and no other visible "Sent" label exists anywhere.
                Assert.Equal(2, outgoing.Count);
                Assert.All(outgoing, view => Assert.Contains(view.GetVisualTreeDescendants().OfType<Label>(), label => label.Text == "Sent" && label.IsVisible));
                Assert.Equal(2, chat.GetVisualTreeDescendants().OfType<Label>().Count(label => label.Text == "Sent" && label.IsVisible));
            });
        }

        [Fact]
        public void ASentMessageJoinsTheConversationAndRaisesTheSendEvent()
        {
            OnUiThread(() =>
            {
                var (page, chat) = Open("GettingStarted");
                var sent = new List<string>();
                // The handler records each text the chat reports as sent.
                chat.SendMessage += (sender, e) => sent.Add(e.Message!.Text);

                Type(chat, "Count me in for Friday.");
                TapSend(chat);

                Assert.Equal(new[] { "Count me in for Friday." }, sent);
                var message = Assert.IsType<TextMessage>(chat.Messages[^1]);
                Assert.Equal("Count me in for Friday.", message.Text);
                Assert.Same(chat.CurrentUser, message.Author);
                // After a send the editor is cleared, and the outgoing template bound to the new
                // message renders its text.
                Assert.Equal(string.Empty, Find<ChatEditorView>(chat).Text);
                Assert.Contains("Count me in for Friday.", Find<OutgoingMessageTemplate>(chat, view => view.BindingContext == message).GetVisualTreeDescendants().OfType<Label>().Select(label => label.Text));
            });
        }

        [Fact]
        public void EnterSendsTheTypedMessageToo()
        {
            OnUiThread(() =>
            {
                var (_, chat) = Open("GettingStarted");

                Type(chat, "Sent with Enter");
                ((IEditorController)Find<ChatEditorView>(chat)).SendCompleted();

                Assert.Equal("Sent with Enter", Texts(chat)[^1]);
            });
        }

        [Fact]
        public void ABlankMessageIsNotSent()
        {
            OnUiThread(() =>
            {
                var (_, chat) = Open("GettingStarted");
                var sent = 0;
                chat.SendMessage += (sender, e) => sent++;

                // Whitespace alone disables the send view. Neither a tap nor completion raises
                // SendMessage, the count stays at four, and the editor keeps its text, unlike
                // after a real send.
                Type(chat, "   ");
                Assert.False(Find<SendMessageView>(chat).IsEnabled);
                TapSend(chat);
                ((IEditorController)Find<ChatEditorView>(chat)).SendCompleted();

                Assert.Equal(0, sent);
                Assert.Equal(4, chat.Messages.Count);
                Assert.Equal("   ", Find<ChatEditorView>(chat).Text);
            });
        }

        [Fact]
        public void AHandledSendKeepsTheMessageOutOfTheConversation()
        {
            OnUiThread(() =>
            {
                var (_, chat) = Open("GettingStarted");
                // Marking the event handled keeps the message out of Messages, but the editor is
                // still cleared.
                chat.SendMessage += (sender, e) => e.Handled = true;

                Type(chat, "Draft");
                TapSend(chat);

                Assert.Equal(4, chat.Messages.Count);
                Assert.Equal(string.Empty, Find<ChatEditorView>(chat).Text);
            });
        }

        [Fact]
        public void TheTypingIndicatorShowsWhileAReplyIsTypedAndHidesWhenItArrives()
        {
            OnUiThread(() =>
            {
                var (page, chat) = Open("GettingStarted");
                var viewModel = (GettingStartedViewModel)page.Sample.BindingContext;

                Type(chat, "Great, thanks!");
                TapSend(chat);

                // Right after the send, the reply's author, Andrea, is shown typing, and the
                // indicator text is rendered on the page.
                Assert.True(chat.ShowTypingIndicator);
                Assert.Equal("Andrea is typing...", chat.TypingIndicator.Text);
                Assert.Equal("Andrea", Assert.Single(chat.TypingIndicator.Authors).Name);
                Assert.Contains("Label Text=\"Andrea is typing...\"", PageText.Render(page));

                // The wait is on the view model's flag, and the chat's flag must follow it. The
                // reply, from Andrea, is then the newest message.
                WaitFor(() => !viewModel.ShowTypingIndicator);
                Assert.False(chat.ShowTypingIndicator);
                Assert.Equal("Thanks! I'll send the deck to everyone this afternoon.", Texts(chat)[^1]);
                Assert.Equal("Andrea", ((TextMessage)chat.Messages[^1]).Author.Name);
            });
        }

        [Fact]
        public void RepliesStopWhenNoneAreLeft()
        {
            OnUiThread(() =>
            {
                var (_, chat) = Open("GettingStarted");
                var viewModel = (GettingStartedViewModel)chat.BindingContext;
                // Each of the first two sends gets a reply, so waiting for the indicator to clear
                // before the next send keeps the replies in order.
                for (var reply = 0; reply < 2; reply++)
                {
                    Type(chat, $"Message {reply}");
                    TapSend(chat);
                    WaitFor(() => !viewModel.ShowTypingIndicator);
                }

                Type(chat, "Anyone there?");
                TapSend(chat);

                // The third send gets no reply and shows no indicator: 4 + 2 * 2 + 1 = 9 messages.
                Assert.False(chat.ShowTypingIndicator);
                Assert.Equal("Anyone there?", Texts(chat)[^1]);
                Assert.Equal(9, chat.Messages.Count);
            });
        }

        [Fact]
        public void ATappedSuggestionIsSentAndTheSuggestionsHide()
        {
            OnUiThread(() =>
            {
                var (_, chat) = Open("GettingStarted");
                SuggestionItemSelectedEventArgs? selected = null;
                chat.SuggestionItemSelected += (sender, e) => selected = e;

                // Tapping the chip sends its text as the current user and raises
                // SuggestionItemSelected with the chosen suggestion.
                Find<SfChip>(chat, chip => chip.Text == "Add the customer quotes").SendTap(new Point(5, 5));

                Assert.Equal("Add the customer quotes", Assert.IsType<ChatSuggestion>(selected!.SelectedItem).Text);
                Assert.Equal("Add the customer quotes", Texts(chat)[^1]);
                Assert.Same(chat.CurrentUser, ((TextMessage)chat.Messages[^1]).Author);
                // The fourth starting message carries the suggestions; after selection it is
                // marked hidden, and no chip group stays visible.
                Assert.True(((MessageBase)chat.Messages[3]).IsSuggestionViewHiddenAfterSelection);
                Assert.DoesNotContain(chat.GetVisualTreeDescendants().OfType<SfChipGroup>(), group => group.IsVisible);
            });
        }

        [Fact]
        public void ASuggestionHandlerCanCancelTheSendAndKeepTheSuggestions()
        {
            OnUiThread(() =>
            {
                var (_, chat) = Open("GettingStarted");
                // Cancelling the send and turning off hiding leaves the count at four and keeps
                // the chip group visible.
                chat.SuggestionItemSelected += (sender, e) =>
                {
                    e.CancelSendMessage = true;
                    e.HideAfterSelection = false;
                };

                Find<SfChip>(chat, chip => chip.Text == "Looks great, share them").SendTap(new Point(5, 5));

                Assert.Equal(4, chat.Messages.Count);
                Assert.Contains(chat.GetVisualTreeDescendants().OfType<SfChipGroup>(), group => group.IsVisible);
            });
        }

        [Fact]
        public void LoadMoreBringsOlderMessagesUntilNoneAreLeft()
        {
            OnUiThread(() =>
            {
                var (page, chat) = Open("LoadMore");
                var newest = Texts(chat);
                Assert.Equal(4, newest.Count);

                var loads = 0;
                // Each click loads up to four older messages: 4, 8, 12, then 14. The loop ends
                // when the button hides, after three loads.
                while (Find<Button>(chat, button => button.Text == "Load more").IsVisible)
                {
                    Find<Button>(chat, button => button.Text == "Load more").SendClicked();
                    // IsLazyLoading is set as soon as the click is handled, and the count is
                    // checked only once loading has finished.
                    Assert.True(chat.IsLazyLoading);
                    WaitFor(() => !chat.IsLazyLoading);
                    loads++;
                    Assert.Equal(Math.Min(14, 4 * (loads + 1)), chat.Messages.Count);
                }

                Assert.Equal(3, loads);
                var all = Texts(chat);
                Assert.Equal("Hi Nancy, do you have a minute for the travel plans?", all[0]);
                // The oldest message is now first and the four starting messages are the last
                // four, after the ten loaded ones.
                Assert.Equal(newest, all.Skip(10));
                // All 14 are incoming, and once none are left the load-more command can no longer
                // execute.
                Assert.Equal(14, chat.GetVisualTreeDescendants().OfType<IncomingMessageTextView>().Count());
                Assert.False(chat.LoadMoreCommand.CanExecute(chat));
                Assert.Contains("Hi Nancy, do you have a minute for the travel plans?", PageText.Render(page));
            });
        }

        [Fact]
        public void AutoLoadMoreLoadsEveryOlderMessage()
        {
            OnUiThread(() =>
            {
                var (page, chat) = Open("LoadMore");

                // Choosing "Auto" in the combo box switches the chat to automatic loading and
                // hides the button; the test then waits until all 14 messages have loaded without
                // any clicks.
                page.Sample.FindByName<SfComboBox>("comboBox").SelectedItem = "Auto";

                Assert.Equal(LoadMoreOption.Auto, chat.LoadMoreBehavior);
                Assert.False(Find<Button>(chat, button => button.Text == "Load more").IsVisible);
                WaitFor(() => chat.Messages.Count == 14 && !chat.IsLazyLoading);
            });
        }
    }
}
