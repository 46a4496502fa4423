/*
 * Styles an incoming time-picker message. SetStyle first runs the base styling, then shows the
 * message border and rounds the text border with the chat's "Incoming" corner shape. Next it binds
 * the container background to the chat style's IncomingMessageBackground, unless the helper
 * reports that resources supply it. Last, it styles the inner text view and time picker view
 * against the same chat.
 */
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Chat.Helpers;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Chat.Internals
{
    /// <summary>
    /// Represents the TimePicker message template for incoming messages in the chat.
    /// </summary>
    public sealed partial class TimePickerMessageTemplate : BaseMessageTemplate
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TimePickerMessageTemplate"/> class.
        /// </summary>
        public TimePickerMessageTemplate()
        {
            InitializeComponent();
        }

        #endregion

        #region Internal Methods

        /// <inheritdoc/>
        protected sealed override void SetStyle()
        {
            base.SetStyle();
            actualMessageBorder.IsVisible = true;
            this.textMessageBorder.StrokeShape = new RoundRectangle()
            {
                CornerRadius = SfChatHelpers.GetBorderShape(this.Chat, "Incoming", 8)
            };

            // The check is keyed by this template's runtime type name. When it returns true, no
            // background binding is set here.
            if (!SfChatHelpers.ShouldApplyBackgroundFromResources(this.GetType().ToString()))
            {
                this.textMessageContainer.SetBinding(BackgroundProperty, BindingHelper.CreateBinding<ChatStyle, Brush>("IncomingMessageBackground", style => style.IncomingMessageBackground, null, BindingMode.Default, null, null, this.Chat.ChatStyle));
            }

            this.IncomingMessageTextView.SetStyle(this.Chat);
            this.IncomingTimePickerView.SetStyle(this.Chat);
        }

        #endregion
    }
}
