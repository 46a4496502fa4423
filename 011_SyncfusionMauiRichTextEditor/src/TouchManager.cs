namespace Syncfusion.Maui.RichTextEditor
{
    using Syncfusion.Maui.Core.Internals;
    using Syncfusion.Maui.Core;
    using System;
    using System.Drawing;
    using System.Threading.Tasks;
    using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

    /// <summary>
    /// TouchManager drives control-level ripple effects and handles click events for the editor's toolbar item.
    /// Inherits SfEffectsView to provide ripple feedback, implements ITouchListener to receive 
    /// pointer events from the platform layer and raises a click event for toolbar commands.
    /// </summary>
    internal class TouchManager : SfEffectsView, ITouchListener
    {
        /// <summary>
        /// Held weakly so a toolbar item does not keep the editor alive. Focus restore is skipped
        /// once the editor has been collected.
        /// </summary>
        private WeakReference<SfRichTextEditor>? _editorRef;

        #region Constructor
        /// <summary>
        /// Registers itself as the touch listener so OnTouch receives this view's pointer events.
        /// The ripple runs for 300 ms, and effects are cleared when it ends unless the item is
        /// selected.
        /// </summary>
        internal TouchManager()
        {
            this.AddTouchListener(this);
            this.TouchDownEffects = SfEffects.Ripple;
            this.RippleAnimationDuration = 300;

            AnimationCompleted += OnAnimationCompleted;
        }


        #endregion

        #region Internal Properties

        internal string Name { get; set; }
        #endregion

        #region Events

        /// <summary>
        /// Fired when the toolbar button is tapped.
        /// </summary>
        internal event EventHandler? Clicked;


        #endregion

        #region Event handling

        private void OnAnimationCompleted(object? sender, EventArgs e)
        {
            this.ResetEffects();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the editor whose focus is restored after the toolbar item is tapped.
        /// </summary>
        internal void SetEditor(SfRichTextEditor editor)
        {
            _editorRef = editor != null ? new WeakReference<SfRichTextEditor>(editor) : null;
        }

        /// <summary>
        /// Updates the control's <c>IsSelected</c> state and clears the effects when it is not selected.
        /// </summary>
        internal void SetSelected(bool isSelected)
        {
            // Effects are cleared only when the item ends up not selected, so a selected item
            // keeps its selection look.
            if (IsSelected != isSelected)
            {
                this.IsSelected = isSelected;
            }

            if (!IsSelected)
            {
                this.ResetEffects();
            }
        }

        #endregion

        /// <inheritdoc />
        /// <summary>
        /// Applies/clears ripple effects based on pointer interactions and notifies the toolbar item of taps.
        /// </summary>
        public void OnTouch(PointerEventArgs e)
        {
            switch (e.Action)
            {
                case PointerActions.Entered:
                    // Show hover highlight only when the button isn't already selected
                    if (!this.IsSelected)
                    {
                        // The hover colour is set before the highlight is applied so the highlight
                        // uses it. Touch coordinates are truncated to whole pixels.
                        this.SetDynamicResource(SfEffectsView.HighlightBackgroundProperty, "SfRichTextToolbarItemHoverIconColor");
                        this.ApplyEffects(SfEffects.Highlight, RippleStartPosition.TouchPoint,
                            new Point((int)e.TouchPoint.X, (int)e.TouchPoint.Y));
                    }
                    break;

                case PointerActions.Cancelled:
                case PointerActions.Exited:
                    this.ResetEffects();
                    break;

                case PointerActions.Pressed:
                    // Change the ripple effect's background color based on the state.
                    this.SetDynamicResource(SfEffectsView.SelectionBackgroundProperty, "SfRichTextToolbarItemSelectionIconColor");
                    this.ApplyRippleEffects(e.TouchPoint.X, e.TouchPoint.Y);
                    break;

                case PointerActions.Released:
                    // Effects are cleared first, then listeners run, then focus returns to the
                    // editor.
                    this.ResetEffects();
                    this.Clicked?.Invoke(this, EventArgs.Empty);
                    this.RestoreEditorFocusAsync();
                    break;
            }
        }

        private async void RestoreEditorFocusAsync()
        {
            // The editor reference is checked before the delay. Focus is requested 50 ms later,
            // after the release handling has returned.
            if (_editorRef?.TryGetTarget(out var editor) == true)
            {
                await Task.Delay(50);
                editor.Focus();
            }
        }

        #region Effects

        /// <summary>
        /// Effects stay in place while the item is selected, including after the ripple animation
        /// completes.
        /// </summary>
        private void ResetEffects()
        {
            if (!IsSelected)
            {
                this.Reset();
            }
        }

        /// <summary>
        /// Triggers a ripple starting at the supplied control-space coordinates.
        /// </summary>
        internal void ApplyRippleEffects(double x, double y)
        {
            this.ApplyEffects(SfEffects.Ripple, RippleStartPosition.TouchPoint,
                new Point((int)x, (int)y));
        }
        #endregion
    }
}
