namespace Syncfusion.Maui.Chat.Internals
{
    /// <summary>
    /// Represents the DateTime input message template for outgoing messages in the chat.
    /// </summary>
    public sealed partial class OutgoingDateTimeInputMessageTemplate : OutgoingMessageTemplate
    {
        #region Constructor 

        /// <summary>
        /// Initializes a new instance of the <see cref="OutgoingDateTimeInputMessageTemplate"/> class.
        /// </summary>
        public OutgoingDateTimeInputMessageTemplate()
        {
            InitializeComponent();
        }

        #endregion

        #region Private Methods

        /// <inheritdoc/>
        protected sealed override void SetStyle()
        {
            // Base styling runs first. The date and time input view is then styled from the same
            // Chat instance as the template.
            base.SetStyle();
            this.OutgoingDateTimeInputView.SetStyle(Chat);
        }

        #endregion
    }
}
