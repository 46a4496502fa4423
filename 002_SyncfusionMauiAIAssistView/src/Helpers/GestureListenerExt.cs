using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.AIAssistView.Helpers
{
    /// <summary>
    /// Represents a content view that listens to touch and tap gestures.
    /// </summary>
    internal class GestureListenerExt : ContentView, ITouchListener, ITapGestureListener, IGestureListener
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GestureListenerExt"/> class.
        /// </summary>
        internal GestureListenerExt()
        {
            this.AddTouchListener(this);
            this.AddGestureListener(this);
        }

        #endregion

        #region OverrideMethod

        /// <inheritdoc/>
        bool IGestureListener.IsTouchHandled { get => true; }

        /// <inheritdoc/>
        public void OnTap(TapEventArgs e)
        {
            // Only taps are forwarded; raw touch events are ignored.
            this.OnTapped();
        }

        /// <inheritdoc/>
        public void OnTouch(PointerEventArgs e)
        {
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Invokes when the view is tapped.
        /// </summary>
        internal virtual void OnTapped()
        {
        }

        #endregion
    }
}
