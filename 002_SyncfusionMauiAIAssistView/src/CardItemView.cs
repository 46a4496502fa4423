/*
 * Turns a tap on a card into a card-tapped notification on the assist view given through
 * SetProperties.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.AIAssistView.Helpers;

namespace Syncfusion.Maui.AIAssistView
{
    internal sealed class CardItemView : GestureListenerExt
    {
        private SfAIAssistView? assistView;

        internal void SetProperties(SfAIAssistView assistView)
        {
            this.assistView = assistView;
        }

        internal sealed override void OnTapped()
        {
            if (assistView != null)
            {
                // Taps before SetProperties are ignored; the card item comes from the parent's
                // binding context and the card from this view's own.
                if (this.Parent.BindingContext is AssistCardItem item)
                    assistView.RaiseCardTapped(item, this.BindingContext as Card, null);
            }
        }
    }
}
