// Stand-in for Syncfusion.Maui.Core's effects view: it keeps the effects that are applied to it
// and its selection, and ends each effect at once (there is no animation here), raising
// AnimationCompleted. A touch that the host or a test delivers applies its touch effects.
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// The effects a view can show.
    /// </summary>
    [Flags]
    public enum SfEffects
    {
        /// <summary>No effect.</summary>
        None = 0,

        /// <summary>A highlight over the view.</summary>
        Highlight = 1,

        /// <summary>A ripple from a point.</summary>
        Ripple = 2,

        /// <summary>The view is shown selected.</summary>
        Selection = 4,

        /// <summary>The view is scaled.</summary>
        Scale = 8,

        /// <summary>The view is rotated.</summary>
        Rotation = 16,
    }

    /// <summary>
    /// Where a ripple starts.
    /// </summary>
    public enum RippleStartPosition
    {
        /// <summary>The view's centre.</summary>
        Default,

        /// <summary>The left edge.</summary>
        Left,

        /// <summary>The top edge.</summary>
        Top,

        /// <summary>The right edge.</summary>
        Right,

        /// <summary>The bottom edge.</summary>
        Bottom,

        /// <summary>The point given.</summary>
        TouchPoint,

        /// <summary>The point where the view was last touched.</summary>
        Touch,
    }

    /// <summary>
    /// A content view that shows touch effects.
    /// </summary>
    public class SfEffectsView : SfContentView, ITouchListener
    {
        /// <summary>Identifies the <see cref="HighlightBackground"/> bindable property.</summary>
        public static readonly BindableProperty HighlightBackgroundProperty =
            BindableProperty.Create(nameof(HighlightBackground), typeof(Brush), typeof(SfEffectsView), null);

        /// <summary>Identifies the <see cref="SelectionBackground"/> bindable property.</summary>
        public static readonly BindableProperty SelectionBackgroundProperty =
            BindableProperty.Create(nameof(SelectionBackground), typeof(Brush), typeof(SfEffectsView), null);

        /// <summary>Identifies the <see cref="RippleBackground"/> bindable property.</summary>
        public static readonly BindableProperty RippleBackgroundProperty =
            BindableProperty.Create(nameof(RippleBackground), typeof(Brush), typeof(SfEffectsView), null);

        /// <summary>Identifies the <see cref="TouchDownEffects"/> bindable property.</summary>
        public static readonly BindableProperty TouchDownEffectsProperty =
            BindableProperty.Create(nameof(TouchDownEffects), typeof(SfEffects), typeof(SfEffectsView), SfEffects.Ripple);

        /// <summary>Identifies the <see cref="TouchUpEffects"/> bindable property.</summary>
        public static readonly BindableProperty TouchUpEffectsProperty =
            BindableProperty.Create(nameof(TouchUpEffects), typeof(SfEffects), typeof(SfEffectsView), SfEffects.None);

        /// <summary>Identifies the <see cref="IsSelected"/> bindable property.</summary>
        public static readonly BindableProperty IsSelectedProperty =
            BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(SfEffectsView), false, BindingMode.TwoWay, propertyChanged: OnIsSelectedChanged);

        /// <summary>Identifies the <see cref="RippleAnimationDuration"/> bindable property.</summary>
        public static readonly BindableProperty RippleAnimationDurationProperty =
            BindableProperty.Create(nameof(RippleAnimationDuration), typeof(double), typeof(SfEffectsView), 350d);

        /// <summary>
        /// Initializes a new instance of the <see cref="SfEffectsView"/> class.
        /// </summary>
        public SfEffectsView()
        {
            this.AddTouchListener(this);
        }

        /// <summary>Occurs when an applied effect has ended.</summary>
        public event EventHandler? AnimationCompleted;

        /// <summary>Occurs when <see cref="IsSelected"/> changes.</summary>
        public event EventHandler? SelectionChanged;

        /// <summary>Gets or sets the highlight's brush.</summary>
        public Brush HighlightBackground
        {
            get => (Brush)this.GetValue(HighlightBackgroundProperty);
            set => this.SetValue(HighlightBackgroundProperty, value);
        }

        /// <summary>Gets or sets the selection's brush.</summary>
        public Brush SelectionBackground
        {
            get => (Brush)this.GetValue(SelectionBackgroundProperty);
            set => this.SetValue(SelectionBackgroundProperty, value);
        }

        /// <summary>Gets or sets the ripple's brush.</summary>
        public Brush RippleBackground
        {
            get => (Brush)this.GetValue(RippleBackgroundProperty);
            set => this.SetValue(RippleBackgroundProperty, value);
        }

        /// <summary>Gets or sets the effects a pointer's press applies.</summary>
        public SfEffects TouchDownEffects
        {
            get => (SfEffects)this.GetValue(TouchDownEffectsProperty);
            set => this.SetValue(TouchDownEffectsProperty, value);
        }

        /// <summary>Gets or sets the effects a pointer's release applies.</summary>
        public SfEffects TouchUpEffects
        {
            get => (SfEffects)this.GetValue(TouchUpEffectsProperty);
            set => this.SetValue(TouchUpEffectsProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the view is selected.</summary>
        public bool IsSelected
        {
            get => (bool)this.GetValue(IsSelectedProperty);
            set => this.SetValue(IsSelectedProperty, value);
        }

        /// <summary>Gets or sets the ripple's duration in milliseconds.</summary>
        public double RippleAnimationDuration
        {
            get => (double)this.GetValue(RippleAnimationDurationProperty);
            set => this.SetValue(RippleAnimationDurationProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether delivered touches are ignored.</summary>
        public bool ShouldIgnoreTouches { get; set; }

        /// <summary>Gets the effects shown now.</summary>
        public SfEffects AppliedEffects { get; private set; }

        /// <summary>
        /// Applies effects; each ends at once and raises <see cref="AnimationCompleted"/>.
        /// </summary>
        /// <param name="effects">The effects.</param>
        /// <param name="rippleStartPosition">Where a ripple starts.</param>
        /// <param name="rippleStartPoint">The start point, for <see cref="RippleStartPosition.TouchPoint"/>.</param>
        /// <param name="repeat">Whether a ripple repeats.</param>
        public void ApplyEffects(SfEffects effects = SfEffects.Ripple, RippleStartPosition rippleStartPosition = RippleStartPosition.Default, System.Drawing.Point? rippleStartPoint = null, bool repeat = false)
        {
            this.AppliedEffects |= effects;
            if ((effects & SfEffects.Selection) != 0)
            {
                this.IsSelected = !this.IsSelected;
            }

            this.InvalidateDrawable();
            if ((effects & (SfEffects.Ripple | SfEffects.Scale | SfEffects.Rotation)) != 0)
            {
                this.AnimationCompleted?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Removes every effect shown.
        /// </summary>
        public void Reset()
        {
            this.AppliedEffects = SfEffects.None;
            this.InvalidateDrawable();
        }

        /// <inheritdoc/>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
            if (this.ShouldIgnoreTouches)
            {
                return;
            }

            if (e.Action == PointerActions.Pressed && this.TouchDownEffects != SfEffects.None)
            {
                this.ApplyEffects(this.TouchDownEffects, RippleStartPosition.TouchPoint, new System.Drawing.Point((int)e.TouchPoint.X, (int)e.TouchPoint.Y));
            }
            else if (e.Action == PointerActions.Released && this.TouchUpEffects != SfEffects.None)
            {
                this.ApplyEffects(this.TouchUpEffects, RippleStartPosition.TouchPoint, new System.Drawing.Point((int)e.TouchPoint.X, (int)e.TouchPoint.Y));
            }
        }

        private static void OnIsSelectedChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfEffectsView)bindable).SelectionChanged?.Invoke(bindable, EventArgs.Empty);
        }
    }
}
