/*
 * Turns a tap on a card button into a card-tapped notification on the owning assist view. The card
 * item comes from the parent's binding context and the button from this view's own binding
 * context. Nothing is raised until SetProperties has supplied the assist view.
 */
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System.Runtime.CompilerServices;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Chat;
using Syncfusion.Maui.AIAssistView.Helpers;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.AIAssistView
{
    /// <summary>
    /// CardButtonView.
    /// </summary>
    internal sealed class CardButtonView : Syncfusion.Maui.Chat.CardButtonView, ITouchListener, ITapGestureListener
    {
        /// <summary>
        /// Stores the assist view.
        /// </summary>
        private SfAIAssistView assistView;

        /// <summary>
        /// Initializes a new instance of the <see cref="CardButtonView" /> class.
        /// </summary>
        internal CardButtonView()
        {
            // Registers this view as its own touch and gesture listener, so OnTouch and OnTap
            // below receive its events.
            this.AddTouchListener(this);
            this.AddGestureListener(this);
        }

        /// <inheritdoc/>
        bool IGestureListener.IsTouchHandled
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc/>
        public void OnTap(TapEventArgs e)
        {
            if (this.assistView != null)
            {
                // The card item is read from the parent's binding context, not this view's. If
                // there is no parent, or it is bound to something else, no event is raised.
                AssistCardItem? item = this.Parent?.BindingContext as AssistCardItem;
                if(item != null)
                {
                    // The middle argument is always null. The button is null if this view's
                    // binding context is not a CardButton.
                    this.assistView.RaiseCardTapped(item, null, this.BindingContext as CardButton);
                }                
            }
        }

        /// <inheritdoc/>
        public void OnTouch(PointerEventArgs e)
        {

        }

        /// <summary>
        /// Sets the property.
        /// </summary>
        internal void SetProperties(SfAIAssistView assistView)
        {
            // Until this runs, assistView stays null and OnTap does nothing.
            this.assistView = assistView;
        }
    }
}
