namespace Syncfusion.Maui.Chat
{
    /// <summary>
    /// The <see cref="ChatEditorView"/> is a multi-line text editor used to type messages, in the
    /// footer of a chat. This is its build for plain .NET: ChatEditorView.cs works on the iOS text
    /// view and is not built here.
    /// </summary>
    public sealed class ChatEditorView : Editor
    {
        /// <summary>
        /// Gets or sets the associated <see cref="SfChat"/> control instance.
        /// </summary>
        internal SfChat? Chat;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChatEditorView"/> class.
        /// </summary>
        public ChatEditorView()
        {
            // The box starts at 36 and grows with its text up to 150.
            this.MinimumHeightRequest = 36;
            this.MaximumHeightRequest = 150;
            this.TextChanged += (sender, e) => this.Chat?.FooterView?.OnEditorTextChanged();
            this.Completed += (sender, e) => this.Chat?.FooterView?.OnEditorCompleted();
            this.Focused += this.OnEditorFocusChanged;
            this.Unfocused += this.OnEditorFocusChanged;
        }

        /// <summary>
        /// Sets the chat the editor belongs to.
        /// </summary>
        /// <param name="e">The chat.</param>
        internal void SetProperty(SfChat e)
        {
            this.Chat = e;
        }

        private void OnEditorFocusChanged(object? sender, FocusEventArgs e)
        {
            if (this.Chat != null)
            {
                // Gaining focus directly clears any pending request to hold focus in the editor.
                if (e.IsFocused)
                {
                    this.Chat.ShouldRetainFocusInEditor = false;
                }

                this.Chat.FooterView?.SetEditorStroke();
            }
        }
    }
}
