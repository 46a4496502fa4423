namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// The <see cref="ChatEditorView"/> is a multi-line text editor used to type messages.
    /// This view is typically embedded in the footer to allow users to type and send messages in a chat.
    /// </summary>
    public sealed class ChatEditorView : Editor
    {
        /// <summary>
        /// Gets or sets the associated <see cref="SfChat"/> control instance.
        /// </summary>
        internal SfChat? Chat;

        /// <summary>
        /// Flag indicating whether the Enter key was pressed.
        /// </summary>
        private bool enterKeyPressed;

        /// <summary>
        /// Reference to the platform footer view associated with this editor.
        /// </summary>
        internal Internals.ChatFooterView? FooterView;

        /// <summary>
        /// Proxy to handle platform-specific text view behaviors.
        /// </summary>
        private ChatEditorViewProxy? proxy = null;

        /// <summary>   
        /// Initializes a new instance of the <see cref="ChatEditorView"/> class.
        /// </summary>
        public ChatEditorView()
        {
            // Height bounds used by text-change auto sizing: the box starts at 36 and stops
            // growing at 150, after which the content scrolls.
            this.MinimumHeightRequest = 36;
            this.MaximumHeightRequest = 150;

            this.WireEditorEvents();
        }

        #region Internal methods

        /// <summary>
        /// Gets or sets a value indicating whether the Enter key was pressed in the <see cref="ChatEditorView"/>.
        /// </summary>
        internal bool EnterKeyPressed
        {
            get
            {
                return this.enterKeyPressed;
            }
            set
            {
                this.enterKeyPressed = value;
            }
        }

        /// <summary>
        /// Invoked when set <see cref="Chat"/> property to this class
        /// </summary>
        /// <param name="e"> <see cref="SfChat"/> object</param>
        internal void SetProperty(SfChat e)
        {
            this.Chat = e;
        }

        /// <summary>
        /// Wires all editor-level events to internal handlers.
        /// </summary>
        private void WireEditorEvents()
        {
            this.TextChanged += this.OnChatEditorViewTextChanged;
            this.Completed += this.OnChatEditorViewCompleted;
            this.Focused += this.ChatEditorView_Focused;
            this.Unfocused += this.ChatEditorView_Unfocused;
        }

        /// <summary>
        /// Triggered when data in entry is submitted by hitting Enter key.
        /// </summary>
        private void OnChatEditorViewCompleted(object? sender, EventArgs e)
        {
            // Both Chat and its footer are assigned after construction, so events raised earlier
            // are ignored rather than failing.
            if (this.Chat != null && this.Chat.FooterView != null)
            {
                this.Chat.FooterView.OnEditorCompleted();
            }
        }

        /// <summary>
        /// Triggers when TextChanged event occurs while typing text in ChatEditorView
        /// </summary>
        /// <param name="sender">Sender of the TextChanged event</param>
        /// <param name="e">TextChangedEventArgs event arguments</param>
        private void OnChatEditorViewTextChanged(object? sender, TextChangedEventArgs e)
        {
            if (this.Chat != null && this.Chat.FooterView != null)
            {
                this.Chat.FooterView.OnEditorTextChanged();
            }
        }

        /// <summary>
        /// Event triggered when focus is lost from the chat editor view.
        /// </summary>
        /// <param name="sender"> The sender of the event.</param>
        /// <param name="e">An instance containing event data.</param>
        private void ChatEditorView_Unfocused(object? sender, FocusEventArgs e)
        {
            // Focus and unfocus both refresh the stroke; the footer decides the look from the
            // current focus state.
            if (this.Chat != null)
            {
                if (this.Chat.FooterView != null)
                {
                    this.Chat.FooterView.SetEditorStroke();
                }
            }
        }

        /// <summary>
        /// Event triggered when the chat editor view gains focus.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">An instance containing event data.</param>
        private void ChatEditorView_Focused(object? sender, FocusEventArgs e)
        {
            if (this.Chat != null)
            {
                if (this.Chat.FooterView != null)
                {
                    this.Chat.FooterView.SetEditorStroke();
                }
            }
        }

        internal void HideKeyboardFromWindow()
        {
        }

        /// <summary>
        /// Gets the <see cref="ChatFooterView"/> associated with this editor view
        /// </summary>
        /// <returns> <see cref="ChatFooterView"/> instance associated with the current SfChat control</returns>
        internal Internals.ChatFooterView? GetFooterView()
        {
            return this.Chat?.FooterView;
        }

        /// <summary>
        /// Invoked whenever the handler is set or disconnected from the virtual view.
        /// This override is sealed to prevent further overriding in derived classes.
        /// </summary>
        protected sealed override void OnHandlerChanged()
        {
            // This runs on every handler change, so the handler is subscribed again each time the
            // handler is set or cleared.
            this.Focused += this.OnEditorFocused;

            base.OnHandlerChanged();

            // The native text view only exists once a handler is attached; on disconnect the
            // handler is null and nothing here runs.
            if (this.Handler != null && this.Handler.PlatformView is UIKit.UITextView view)
            {
                view.TranslatesAutoresizingMaskIntoConstraints = true;
                // The footer is looked up here because Chat may have been assigned only after
                // construction.
                this.FooterView = this.GetFooterView();
                // The proxy is created once and reused across handler changes, so a reattached
                // native view gets the same callback target.
                this.proxy ??= new ChatEditorViewProxy(this);

                // Replaces any earlier ShouldChangeText delegate on this native view, so Enter
                // handling comes only from the proxy.
                view.ShouldChangeText = new UIKit.UITextViewChange(this.proxy.ShouldChangeText);
            }
        }

        /// <summary>
        /// Invoked when a bindable property changes value.
        /// </summary>
        /// <param name="e">The name of the property that changed.</param>
        protected sealed override void OnPropertyChanged(string? e = null)
        {
            base.OnPropertyChanged(e);

            if (e == "Text")
            {
                // The footer may still be missing when the handler attached, so it is retried on
                // each text change until found.
                if (this.FooterView == null)
                {
                    this.FooterView = this.GetFooterView();
                }

                if (this.FooterView != null)
                {
                    // Single-line mode caps the native container at one line; otherwise the editor
                    // grows with its content between the 36 and 150 height limits.
                    if (this.Chat != null && !this.Chat.AllowMultilineInput && this.Handler != null && this.Handler.PlatformView is UIKit.UITextView view)
                    {
                        view.TextContainer.MaximumNumberOfLines = 1;
                    }
                    else
                    {
                        this.AutoSize = EditorAutoSizeOption.TextChanges;
                    }
                }

                // Re-requesting focus when the text becomes empty or whitespace while focused, as
                // after a message is sent and the box cleared, keeps the keyboard up for the next
                // message.
                if (string.IsNullOrWhiteSpace(this.Text) && this.IsFocused)
                {
                    this.Focus();
                }
            }
        }

        /// <summary>
        /// Event handler for when the editor gains focus.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void OnEditorFocused(object? sender, Microsoft.Maui.Controls.FocusEventArgs e)
        {
            if (this.Chat != null)
            {
                // Gaining focus directly clears any pending request to hold focus in the editor.
                this.Chat.ShouldRetainFocusInEditor = false;
            }
        }

        #endregion
    }

    /// <summary>
    /// Proxy class to handle platform-specific text view behaviors for <see cref="ChatEditorView"/>.
    /// </summary>
    internal sealed class ChatEditorViewProxy
    {
        /// <summary>
        /// Weak reference to the associated <see cref="ChatEditorView"/> instance.
        /// </summary>
        private WeakReference<ChatEditorView>? chatEditoView;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChatEditorViewProxy"/> class.
        /// </summary>
        /// <param name="e">at <see cref="ChatEditorView"/> object</param>
        internal ChatEditorViewProxy(ChatEditorView e)
        {
            // Held weakly so the delegate assigned to the native text view does not keep the
            // editor alive after it leaves the page.
            this.chatEditoView = new WeakReference<ChatEditorView>(e);
        }

        /// <summary>
        /// Gets the associated <see cref="ChatEditorView"/> if it is still alive.
        /// </summary>
        internal ChatEditorView? ChatEditorView
        {
            get
            {
                // Returns null once the editor has been collected, so every caller must check for
                // null before use.
                return this.chatEditoView != null && this.chatEditoView.TryGetTarget(out ChatEditorView? editorView) ? editorView : null;
            }
        }

        /// <summary>
        /// Determines whether the text should be changed when the user types or deletes characters in the text view.
        /// </summary>
        /// <param name="textView"> The text view where the change is occurring.</param>
        /// <param name="range">   The range of text that is about to be replaced or inserted.</param>
        /// <param name="text"> The text that is about to be inserted or the text being replaced.</param>
        /// <returns><c>true</c> to allow the text change, otherwise, <c>false</c>.</returns>
        internal bool ShouldChangeText(UIKit.UITextView textView, Foundation.NSRange range, string text)
        {
            // A bare "\n" is how UITextView reports Enter; without Shift it ends editing instead
            // of inserting a line break, and returning false keeps the newline out of the text. A
            // pasted block containing newlines is not equal to "\n" and passes through unchanged.
            if (text == "\n")
            {
                if (this.ChatEditorView is not null)
                {
                    if (this.ChatEditorView.FooterView is not null)
                    {
                        if (!this.ChatEditorView.FooterView.IsShiftKeyPressed)
                        {
                            // The flag is set before Unfocus so that whatever reacts to losing
                            // focus can tell an Enter-driven send from an ordinary focus loss.
                            this.ChatEditorView.EnterKeyPressed = true;
                            this.ChatEditorView.Unfocus();
                            return false;
                        }
                    }
                }
            }

            // Reached only when Shift is held or the footer is not yet known. With multi-line
            // input disabled, Shift+Enter is swallowed so a single-line editor never receives a
            // line break.
            if (this.ChatEditorView != null && this.ChatEditorView.Chat != null && !this.ChatEditorView.Chat.AllowMultilineInput)
            {
                if (text == "\n")
                {
                    if (this.ChatEditorView.FooterView != null && this.ChatEditorView.FooterView.IsShiftKeyPressed)
                    {
                        return false;
                    }
                }
            }

            // Every other edit, including Shift+Enter when multi-line input is allowed, is
            // accepted as typed.
            return true;
        }
    }
}
