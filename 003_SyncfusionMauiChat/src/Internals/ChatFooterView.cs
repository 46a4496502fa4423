using Syncfusion.Maui.Chat.Helpers;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Chat.Internals
{
    /// <summary>
    /// The footer of a chat: the editor a message is typed in and the button that sends it.
    /// </summary>
    public class ChatFooterView : ContentView
    {
        /// <summary>
        /// The width of the send button.
        /// </summary>
        private const double SendButtonSize = 40d;

        /// <summary>
        /// The underline of the editor, in the default footer.
        /// </summary>
        private BoxView? editorStroke;

        /// <summary>
        /// The send icon, in the default footer.
        /// </summary>
        private Label? sendIcon;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChatFooterView"/> class.
        /// </summary>
        /// <param name="e">The chat the footer belongs to.</param>
        internal ChatFooterView(SfChat e)
        {
            this.Chat = e;
        }

        /// <summary>
        /// Gets the chat the footer belongs to.
        /// </summary>
        internal SfChat Chat { get; }

        /// <summary>
        /// Gets or sets the editor the message is typed in.
        /// </summary>
        internal ChatEditorView? TypingArea { get; set; }

        /// <summary>
        /// Gets or sets the button that sends the message.
        /// </summary>
        internal SendMessageView? SendMessageView { get; set; }

        /// <summary>
        /// Builds the default footer: the editor and, beside it, the send button.
        /// </summary>
        internal void CreateDefaultView()
        {
            this.TypingArea = new ChatEditorView { Placeholder = "Type a message", AutoSize = EditorAutoSizeOption.TextChanges };
            this.sendIcon = new Label { Text = "\uE784", FontFamily = "MauiMaterialAssets", FontSize = 20d, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
            this.SendMessageView = new SendMessageView { Content = this.sendIcon, StrokeThickness = 0, Stroke = Colors.Transparent, WidthRequest = SendButtonSize, HeightRequest = SendButtonSize, VerticalOptions = LayoutOptions.End, IsEnabled = false };
            this.editorStroke = new BoxView { HeightRequest = 1 };
            var grid = new SfGrid { Margin = new Thickness(16, 8), ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(SendButtonSize) }, RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) } };
            grid.Add(this.TypingArea, 0, 0);
            grid.Add(this.SendMessageView, 1, 0);
            grid.Add(this.editorStroke, 0, 1);
            this.Content = grid;
        }

        /// <summary>
        /// Joins the editor and send button to the chat and applies the chat's style.
        /// </summary>
        internal virtual void SetStyle()
        {
            this.TypingArea?.SetProperty(this.Chat);
            this.SendMessageView?.SetProperties(this.Chat);
            this.TypingArea?.SetBinding(Editor.TextColorProperty, BindingHelper.CreateBinding<ChatStyle, Color>(nameof(ChatStyle.IncomingMessageTextColor), style => style.IncomingMessageTextColor, source: this.Chat.ChatStyle));
            this.SetEditorStroke();
            this.SetSendButtonColor();
        }

        /// <summary>
        /// Colours the send icon by whether there is a message to send.
        /// </summary>
        internal virtual void SetSendButtonColor()
        {
            if (this.sendIcon != null && this.SendMessageView != null)
            {
                this.sendIcon.TextColor = this.SendMessageView.IsEnabled ? Color.FromArgb("#6750A4") : Color.FromArgb("#611C1B1F");
            }
        }

        /// <summary>
        /// Draws the editor's underline by whether the editor has focus.
        /// </summary>
        internal virtual void SetEditorStroke()
        {
            if (this.editorStroke != null && this.TypingArea != null)
            {
                this.editorStroke.Color = this.TypingArea.IsFocused ? Color.FromArgb("#6750A4") : Color.FromArgb("#79747E");
            }
        }

        /// <summary>
        /// Enables the send button while the editor holds a text that is not blank.
        /// </summary>
        internal virtual void OnEditorTextChanged()
        {
            if (this.SendMessageView != null)
            {
                this.SendMessageView.IsEnabled = !string.IsNullOrWhiteSpace(this.TypingArea?.Text);
                this.SetSendButtonColor();
            }
        }

        /// <summary>
        /// Shows or hides the editor and send button.
        /// </summary>
        /// <param name="e">Whether they are shown.</param>
        internal virtual void SetMessageInputViewVisibility(bool e)
        {
            if (this.Content != null)
            {
                this.Content.IsVisible = e;
            }
        }

        /// <summary>
        /// Sends the typed message when the user ends the text with the Enter key.
        /// </summary>
        internal void OnEditorCompleted()
        {
            this.SendMessage();
        }

        /// <summary>
        /// Sends the typed message, and clears the editor when the chat took it.
        /// </summary>
        internal void SendMessage()
        {
            if (this.TypingArea != null && this.Chat.RaiseSendButtonCommand(this.TypingArea.Text ?? string.Empty))
            {
                this.TypingArea.Text = string.Empty;
            }
        }
    }

    /// <summary>
    /// The send button of a chat's footer: a tap on it sends the typed message.
    /// </summary>
    public sealed class SendMessageView : Border, ITapGestureListener
    {
        private SfChat? chat;

        /// <summary>
        /// Initializes a new instance of the <see cref="SendMessageView"/> class.
        /// </summary>
        public SendMessageView()
        {
            this.AddGestureListener(this);
        }

        /// <summary>
        /// Sets the chat whose message the button sends.
        /// </summary>
        /// <param name="e">The chat.</param>
        internal void SetProperties(SfChat e)
        {
            this.chat = e;
        }

        /// <inheritdoc/>
        public void OnTap(TapEventArgs e)
        {
            // A disabled button, or one inside a disabled view, takes no taps.
            if (this.IsEnabled)
            {
                this.chat?.FooterView?.SendMessage();
            }
        }
    }
}
