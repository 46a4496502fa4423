namespace Syncfusion.Maui.AIAssistView.Internals
{
    using Helpers;
    using Microsoft.Maui.Controls.Xaml;
    using Microsoft.Maui.Layouts;
    using Syncfusion.Maui.AIAssistView.Helpers;
    using Syncfusion.Maui.Core.Internals;

    /// <summary>
    /// Request item with hyperlink support for the AI AssistView.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Represents the request item template for the <see cref="AssistView"/> that displays
    /// the request text together with a hyperlink and its details frame.
    /// </para>
    /// <para>
    /// The template extends <see cref="AssistRequestTemplate"/>. The hyperlink section is shown
    /// only when the request carries a URL, and its colors are taken from the assist view's style.
    /// </para>
    /// </remarks>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class RequestHyperlinkItemTemplate : AssistRequestTemplate
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequestHyperlinkItemTemplate"/> class.
        /// </summary>
        public RequestHyperlinkItemTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the style for UI elements in a request item hyperlink template.
        /// </summary>
        /// <remarks>
        /// Configures the visual styling of the request border, request text, hyperlink text color and hyperlink 
        /// details frame within the template. This method ensures that the UI is consistently styled 
        /// according to the current assist view's settings.
        /// </remarks>
        protected sealed override void SetStyle()
        {
            // Base styling runs first so the bindings below are applied after it.
            base.SetStyle();
            // Made visible on every styling pass, whatever state it held before.
            this.requestContentView.IsVisible = true;
            // These bindings use the assist view's style object as their source, not the binding
            // context. Colours therefore follow theme changes no matter which request is shown.
            this.requestMessageBorder.SetBinding(VisualElement.BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>(nameof(AssistStyle.RequestItemBackground), (style) => style.RequestItemBackground, source: AssistView.AssistStyle));
            this.requestMessageLabel.SetRequestTextViewStyle(this.AssistView);
            this.hyperlinkurl.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<AssistStyle, Color>(nameof(AssistStyle.RequestHyperlinkColor), (style) => style.RequestHyperlinkColor, source: AssistView.AssistStyle));
            this.hyperlinkDetailsFrame.SetBinding(VisualElement.BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>(nameof(AssistStyle.AssistViewHyperlinkDescriptionBackground), (style) => style.AssistViewHyperlinkDescriptionBackground, source: AssistView.AssistStyle));
            this.hyperlinkDetailsFrame.SetHyperlinkContentStyle(this.AssistView);
        }

        /// <summary>
        /// This method overrides the base class's `OnBindingContextChanged()` method to add additional behavior related to hyperlink URL details.
        /// </summary>
        /// <remarks>
        /// This method calls the base method and then calls the GetDetailsFrame method of the hyperlinkurl, passing the hyperlinkDetailsFrame as an argument, 
        /// so that the details frame is updated when the binding context changes.
        /// </remarks>
        protected sealed override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Runs after the base update so the URL label and details frame refresh for the newly
            // shown request. This also runs when the request has no Url, in which case the XAML
            // hides that section.
            this.hyperlinkurl.GetDetailsFrame(this.hyperlinkDetailsFrame);
        }
    }
}
