using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.AIAssistView.Helpers;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Chat;

#if __ANDROID__
using Android.Text.Transform;
using Android.Views;
using Android.Widget;
#endif
#if __IOS__ || __MACCATALYST__
using Foundation;
using UIKit;
#endif

namespace Syncfusion.Maui.AIAssistView.Internals
{
    /// <summary>
    /// ResponseTextView.
    /// </summary>
    internal sealed class ResponseTextView : ContentView
    {
        /// <summary>
        /// Stores the responseTextLabel.
        /// </summary>
        private SelectableLabel? responseTextLabel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseTextView" /> class.
        /// </summary>
        public ResponseTextView()
        {
            this.InitializeTextViewLabel();
        }

        /// <summary>
        /// Sets the response text view style.
        /// </summary>
        internal void SetResponseTextViewStyle(SfAIAssistView assistView)
        {
            this.responseTextLabel?.SetBinding(SelectableLabel.EnableTextSelectionProperty, BindingHelper.CreateBinding<SfAIAssistView, bool>("AllowTextSelection", (assist) => assist.AllowTextSelection, null, BindingMode.Default, null, null, assistView));
            this.responseTextLabel?.SetBinding(SelectableLabel.HighLightTextColorProperty, BindingHelper.CreateBinding<AssistStyle, Color>("AssistViewSelectionTextHighLightColor", (assist) => assist.AssistViewSelectionTextHighLightColor, null, BindingMode.Default, null, null, assistView.AssistStyle));
            this.responseTextLabel?.SetBinding(Label.TextColorProperty, BindingHelper.CreateBinding<AssistStyle, Color>("ResponseItemTextColor", (assist) => assist.ResponseItemTextColor, null, BindingMode.Default, null, null, assistView.AssistStyle));
            this.responseTextLabel?.SetBinding(Label.FontAttributesProperty, BindingHelper.CreateBinding<AssistStyle, FontAttributes>("ResponseItemFontAttributes", (assist) => assist.ResponseItemFontAttributes, null, BindingMode.Default, null, null, assistView.AssistStyle));
            this.responseTextLabel?.SetBinding(Label.FontFamilyProperty, BindingHelper.CreateBinding<AssistStyle, string?>("ResponseItemFontFamily", (assist) => assist.ResponseItemFontFamily, null, BindingMode.Default, null, null, assistView.AssistStyle));
            this.responseTextLabel?.SetBinding(Label.FontSizeProperty, BindingHelper.CreateBinding<AssistStyle, double>("ResponseItemFontSize", (assist) => assist.ResponseItemFontSize, null, BindingMode.Default, null, null, assistView.AssistStyle));
        }

        /// <summary>
        /// Initializes the text view label.
        /// </summary>
        private void InitializeTextViewLabel()
        {
            this.responseTextLabel = new SelectableLabel();
            this.responseTextLabel.TextType = TextType.Html;
            this.responseTextLabel.LineBreakMode = LineBreakMode.WordWrap;
            this.responseTextLabel.LineHeight = DeviceInfo.Platform == DevicePlatform.WinUI ? 1.6 : 1.2;
            this.responseTextLabel.CharacterSpacing = 0.15;
            this.responseTextLabel.SetBinding(Label.TextProperty, BindingHelper.CreateBinding<AssistItem, string?>("Text", (item) => item.Text, null, BindingMode.Default, null, null, this.BindingContext));
            this.responseTextLabel.VerticalTextAlignment = TextAlignment.Center;
            this.Content = this.responseTextLabel;
        }
    };
}
