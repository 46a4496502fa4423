using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Chat;
using Syncfusion.Maui.Chat.Internals;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.AIAssistView.Internals
{
    /// <summary>
    /// Represents a component in the AI AssistView control that manages user input, allowing users to type and send prompts for AI responses.
    /// </summary>
    /// <remarks>
    /// AssistInputView handles user input and prompt submission in the AI AssistView control. It automatically clears the input after submitting a prompt
    /// and provides a dynamic send button for interactions.
    /// </remarks>
    /// <seealso cref="ChatFooterView"/>
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public sealed partial class AssistInputView : ChatFooterView
    {
        /// <summary>
        /// Stores AI assist styling information for the user message footer view.
        /// </summary>
        internal AssistStyle? AssistStyle;

        /// <summary>
        /// Represents a chat component used to display messages within the context of an AI assist conversation.
        /// </summary>
        internal AssistViewChat? AssistChat;

        /// <summary>
        /// Provides the send icon used for sending messages to the AI assist.
        /// </summary>
        internal SendMessageView? RequestButtonView;

        /// <summary>
        /// Represents the view or control used for sending messages within the context of an AI assist conversation.
        /// </summary>
        internal SfLabel? SendIcon;

        /// <summary>
        /// Indicates whether sending messages is currently enabled.
        /// </summary>
        internal bool EnableSendIcon = true;

        /// <summary>
        /// Initializes a new instance of the AssistInputView class with the specified chat context.
        /// </summary>
        /// <param name="e">The chat context used to configure the input view.</param>
        public AssistInputView(SfChat e) : base(e)
        {
            // InitializeComponent must run first: every named element used below (chatEditorView,
            // sendView, cancelView) is null until the XAML has been loaded.
            this.InitializeComponent();
            this.AssistChat = e as AssistViewChat;
            // Builds the send icon before SendMessageView is assigned, so the base class receives
            // a populated RequestButtonView rather than null.
            this.CreateDefaultSendView();
            this.TypingArea = this.chatEditorView;
            this.SendMessageView = this.RequestButtonView;
            this.BindingContext = this.Chat;
            // Set after BindingContext so the localized placeholder is the value left on the
            // editor.
            this.chatEditorView!.Placeholder = SfAIAssistViewResources.GetLocalizedString("PlaceHolderText");
        }

        /// <summary>
        /// Used to set style to the assist input view.
        /// </summary>
        internal sealed override void SetStyle()
        {
            // The style bindings below use AssistStyle as their source; if AssistStyle is still
            // null when this runs, those bindings have no style to read from.
            this.TypingArea!.SetProperty(this.Chat);
            this.typingAreaGrid!.SetBinding(BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>("InputViewBackground", static style => style.InputViewBackground, null, BindingMode.Default, null, null, this.AssistStyle));
            this.chatEditorViewContainer!.SetBinding(BackgroundProperty, BindingHelper.CreateBinding<AssistStyle, Brush>("AssistViewEditorBackground", static style => style.AssistViewEditorBackground, null, BindingMode.Default, null, null, this.AssistStyle));
            this.TypingArea!.SetBinding(Editor.TextColorProperty, BindingHelper.CreateBinding<AssistStyle, Color>("AssistViewEditorTextColor", static style => style.AssistViewEditorTextColor, null, BindingMode.Default, null, null, this.AssistStyle));
            this.TypingArea!.SetBinding(Editor.PlaceholderColorProperty, BindingHelper.CreateBinding<AssistStyle, Color>("AssistViewEditorPlaceholderTextColor", static style => style.AssistViewEditorPlaceholderTextColor, null, BindingMode.Default, null, null, this.AssistStyle));
            this.TypingArea!.SetBinding(Editor.FontAttributesProperty, BindingHelper.CreateBinding<AssistStyle, FontAttributes>("AssistViewEditorFontAttributes", static style => style.AssistViewEditorFontAttributes, null, BindingMode.Default, null, null, this.AssistStyle));
            this.TypingArea!.SetBinding(Editor.FontSizeProperty, BindingHelper.CreateBinding<AssistStyle, double>("AssistViewEditorFontSize", static style => style.AssistViewEditorFontSize, null, BindingMode.Default, null, null, this.AssistStyle));
            this.TypingArea!.SetBinding(Editor.FontFamilyProperty, BindingHelper.CreateBinding<AssistStyle, string>("AssistViewEditorFontFamily", static style => style.AssistViewEditorFontFamily, null, BindingMode.Default, null, null, this.AssistStyle));
            this.cancelIcon!.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<AssistStyle, Color>("NormalActionViewIconColor", static style => style.NormalActionViewIconColor, null, BindingMode.Default, null, null, this.AssistStyle));
            // The glyph is only meaningful with the MauiMaterialAssets font family set on the next
            // line; the two must change together.
            this.cancelIcon!.Text = "\uE70B";
            this.cancelIcon.FontFamily = "MauiMaterialAssets";
            this.cancelIcon.FontSize = 20d;
            // Applies the underline for the current focus state so the initial style matches the
            // editor before any focus change.
            this.SetEditorStroke();
            if (this.AssistChat != null)
            {
                this.cancelView!.SetProperties(this.AssistChat);
            }

            this.SendViewStyle();
        }

        /// <summary>
        /// Used to set style to the input view send button.
        /// </summary>
        internal void SendViewStyle()
        {
            // SendIcon is null only when CreateDefaultSendView found an existing
            // RequestButtonView; in that case the icon styling is skipped entirely.
            if (this.SendIcon == null)
            {
                return;
            }

            this.SendMessageView!.SetProperties(this.Chat);
            this.SendIcon!.Text = "\uE784";
            this.SendIcon.FontFamily = "MauiMaterialAssets";
            this.SendIcon.FontSize = 20d;
            this.SetSendButtonColor();
            if (this.AssistChat != null)
            {
                this.sendView!.SetProperties(this.AssistChat);
            }
        }

        /// <summary>
        /// Used to set color to the send button icon.
        /// </summary>
        internal sealed override void SetSendButtonColor()
        {
            // Colour is chosen only when both the icon and a style exist; otherwise the icon keeps
            // its previous colour.
            if (this.SendIcon != null && this.AssistStyle != null)
            {
                // Both conditions must hold: sendView.IsEnabled tracks whether there is non-blank
                // text, and EnableSendIcon is a separate switch, so either one alone yields the
                // disabled colour.
                if (this.sendView!.IsEnabled && this.EnableSendIcon)
                {
                    this.SendIcon.TextColor = this.AssistStyle.SendButtonIconColor;
                }
                else
                {
                    this.SendIcon.TextColor = this.AssistStyle.DisabledSendButtonIconColor;
                }
            }
        }

        /// <summary>
        /// Used to set stroke to the chatEditorView.
        /// </summary>
        internal sealed override void SetEditorStroke()
        {
            if (this.AssistStyle != null)
            {
                // The focused underline is drawn thicker (2 versus 1.5), which fits the fixed
                // 2-unit row reserved for the border, so switching focus does not change the
                // layout height.
                if (this.chatEditorView!.IsFocused)
                {
                    this.border!.HeightRequest = 2;
                    this.border.Background = this.AssistStyle.AssistViewFocusedEditorStroke;
                }
                else
                {
                    this.border!.HeightRequest = 1.5;
                    this.border.Background = this.AssistStyle.AssistViewEditorStroke;
                }
            }
        }

        /// <summary>
        /// Handles the TextChanged event of the ChatEditorView.
        /// </summary>
        internal sealed override void OnEditorTextChanged()
        {
            // Whitespace-only text counts as empty, so a prompt of only spaces or newlines cannot
            // be sent; null text also disables the button.
            this.sendView!.IsEnabled = !string.IsNullOrWhiteSpace(this.TypingArea!.Text);
            // The clear button mirrors the send button, appearing exactly when there is sendable
            // text.
            this.cancelView!.IsVisible = this.sendView.IsEnabled;
            // Recomputed after IsEnabled changes, because the icon colour depends on the new
            // enabled state.
            this.SetSendButtonColor();
        }

        /// <summary>
        /// Used to set input view visibility.
        /// </summary>
        /// <param name="e">boolean type of value. </param>
        internal sealed override void SetMessageInputViewVisibility(bool e)
        {
            // Hides the whole typing area including the underline row, while the outer grid keeps
            // its margins.
            this.typingAreaGrid!.IsVisible = e;
        }

        /// <summary>
        /// Used to create send and cancel icon view.
        /// </summary>
        internal void CreateDefaultSendView()
        {
            // Creates the icon views only once; on a repeated call the existing views are reused
            // and only re-parented below.
            if (this.RequestButtonView == null)
            {
                this.SendIcon = new SfLabel()
                {
                    HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.Center,
                    VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Center,
                    VerticalTextAlignment = Microsoft.Maui.TextAlignment.Center,
                    HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center
                };
                this.RequestButtonView = new SendMessageView()
                {
                    StrokeThickness = 0,
                    Stroke = Microsoft.Maui.Graphics.Colors.Transparent,
                };
            }

            // sendView can be null if this runs before InitializeComponent; the views are then
            // built but not attached.
            if (this.sendView != null)
            {
                this.RequestButtonView.Content = this.SendIcon;
                this.sendView.Content = this.RequestButtonView;
            }
        }

        /// <summary>
        /// Used to clear text editor 
        /// </summary>
        internal void ClearChatEditorText()
        {
            // Setting the text raises TextChanged, which in turn disables the send button and
            // hides the clear button.
            this.chatEditorView!.Text = string.Empty;
        }
    }
}
