using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// Square 40 by 40 icon button that paints a rounded hover or pressed highlight behind its
    /// content. Taps go to the assist view along with this view's StyleId and its bound item.
    /// </summary>
    internal sealed class ActionIconView : SfContentView, ITouchListener, ITapGestureListener, IGestureListener
    {
        #region Fields

        /// <summary>
        /// Indicates whether the current instance is in a hovered state.
        /// </summary>
        private bool isHover = false;

        /// <summary>
        /// Indicates whether the current instance is in a pressed state.
        /// </summary>
        private bool isPressed = false;

        /// <summary>
        /// Represents the <see cref="AssistViewChat"/> instance associated with this instance.
        /// </summary>
        private AssistViewChat chat;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ActionIconView"/> class.
        /// </summary>
        public ActionIconView()
        {
            this.HeightRequest = 40;
            this.WidthRequest = 40;
            // The highlight is painted below the content, so the icon glyph stays visible over the
            // filled rectangle.
            this.DrawingOrder = DrawingOrder.BelowContent;
            this.AddTouchListener(this);
            this.AddGestureListener(this);
        }

        #endregion

        #region OverrideMethod

        /// <inheritdoc/>
        bool IGestureListener.IsTouchHandled { get => true; }

        /// <summary>
        /// Invokes when touch performed on the view.
        /// </summary>
        /// <param name="e">A <see cref="PointerEventArgs"/> that contains the event data.</param>
        public void OnTouch(PointerEventArgs e)
        {
            // While the chat's send icon is disabled, pointer input is ignored, so hover and press
            // states never change and no redraw is requested.
            if (chat is not null && !chat.InputView.EnableSendIcon)
            {
                return;
            }

            if (e.Action == PointerActions.Entered)
            {
                this.isHover = true;
            }
            else if (e.Action == PointerActions.Exited)
            {
                this.isHover = false;
            }
            else if (e.Action == PointerActions.Pressed)
            {
                this.isPressed = true;
            }
            else if (e.Action == PointerActions.Released)
            {
                this.isPressed = false;
                this.isHover = false;
            }

            // Redraws after every pointer action, including actions that change no state.
            this.InvalidateDrawable();
        }

        /// <inheritdoc/>
        public void OnTap(TapEventArgs e)
        {
            // Before SetProperties has run, a tap does nothing.
            if (chat is not null)
            {
                // StyleId tells the assist view which action was tapped. BindingContext is passed
                // as null when it is not an IAssistItem.
                chat.AssistView.OnActionViewTapped(this.StyleId, this.BindingContext as IAssistItem);
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// This method sets the <see cref="AssistViewChat"/> instance.
        /// </summary>
        /// <param name="e">Set <see cref="AssistViewChat"/> instance</param>
        internal void SetProperties(AssistViewChat e)
        {
            this.chat = e;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Overrides the OnDraw method.
        /// </summary>
        /// <param name="e">The canvas used for drawing.</param>
        /// <param name="bounds">The rectangle to be drawn.</param>
        protected sealed override void OnDraw(ICanvas e, RectF bounds)
        {
            this.DrawHoverHighlight(e, bounds);
            this.DrawPressedHighlight(e, bounds);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Draws the hover highlight.
        /// </summary>
        /// <param name="e">The graphics to draw the highlight.</param>
        /// <param name="bounds">The bounds of the highlight.</param>
        private void DrawHoverHighlight(ICanvas e, RectF bounds)
        {
            // No fill is drawn without a chat style or while the view is disabled, leaving the
            // background transparent.
            if (this.chat is null || this.chat?.AssistStyle is null || !this.IsEnabled)
            {
                return;
            }

            var style = this.chat.AssistStyle;

            if (this.isHover)
            {
                e.FillColor = style.HoverActionViewBackground;
            }
            else
            {
                e.FillColor = style.NormalActionViewBackground;
            }

            // A 4 point corner radius; the pressed pass uses the same value so the two fills
            // match.
            e.FillRoundedRectangle(bounds, 4f);
        }

        /// <summary>
        /// Draws the pressed highlight.
        /// </summary>
        /// <param name="e">The graphics to draw the highlight.</param>
        /// <param name="bounds">The bounds of the highlight.</param>
        private void DrawPressedHighlight(ICanvas e, RectF bounds)
        {
            if (this.chat is null || this.chat?.AssistStyle is null || !this.IsEnabled)
            {
                return;
            }

            var style = this.chat.AssistStyle;
            if (this.isPressed)
            {
                e.FillColor = style.PressedActionViewBackground;
            }
            else
            {
                e.FillColor = style.NormalActionViewBackground;
            }

            e.FillRoundedRectangle(bounds, 4f);
        }

        #endregion
    }
}
