/*
 * Renders an assistant response that carries a hyperlink. After the constructor builds the
 * visuals, SetStyle ties the message background, text, link color and details panel to the assist
 * view's AssistStyle so style changes show live. Each binding-context change then hands the
 * details frame to the link label.
 */
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.AIAssistView.Internals
{
    public sealed partial class ResponseHyperlinkItemTemplate : AssistResponseTemplate
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseHyperlinkItemTemplate" /> class.
        /// </summary>
        public ResponseHyperlinkItemTemplate()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method is used for setting styles in live preview by setting binding.
        /// </summary>
        protected sealed override void SetStyle()
        {
            base.SetStyle();
            // Each binding reads one AssistStyle property by name, so changing that property later
            // updates this element without restyling.
            reponseMessageBorder.SetBinding(BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>(nameof(AssistStyle.ResponseItemBackground), style => style.ResponseItemBackground, source: AssistView.AssistStyle));
            // The null-forgiving operator assumes AssistView is already assigned whenever SetStyle
            // runs.
            responseMessageLabel.SetResponseTextViewStyle(AssistView!);
            hyperlinkurl.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<AssistStyle, Color>(nameof(AssistStyle.ResponseHyperlinkColor), style => style.ResponseHyperlinkColor, source: AssistView.AssistStyle));
            // The description panel gets its own background, separate from the message bubble's.
            hyperlinkDetailsFrame.SetBinding(BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>(nameof(AssistStyle.AssistViewHyperlinkDescriptionBackground), style => style.AssistViewHyperlinkDescriptionBackground, source: AssistView.AssistStyle));
            hyperlinkDetailsFrame.SetHyperlinkContentStyle(AssistView!);
        }

        /// <summary>
        /// called when binding context has been changed.
        /// </summary>
        protected sealed override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Runs after the base call, so the link label refreshes the details frame for the
            // newly bound item.
            hyperlinkurl.GetDetailsFrame(hyperlinkDetailsFrame);
        }

        #endregion
    }
}
