// Stand-in for Syncfusion.Maui.Core: the busy indicator. It hosts its content and keeps its
// animation type, whether it runs, its colours and title. Nothing is drawn or animated.
namespace Syncfusion.Maui.Core
{
    /// <summary>
    /// The animation a busy indicator shows.
    /// </summary>
    public enum AnimationType
    {
        /// <summary>A material circle.</summary>
        CircularMaterial,

        /// <summary>A material line.</summary>
        LinearMaterial,

        /// <summary>Cupertino spokes.</summary>
        Cupertino,

        /// <summary>One circle.</summary>
        SingleCircle,

        /// <summary>Two circles.</summary>
        DoubleCircle,

        /// <summary>A globe.</summary>
        Globe,

        /// <summary>Boxes pulsing in a row.</summary>
        HorizontalPulsingBox,
    }

    /// <summary>
    /// An indicator that shows that work is going on.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class SfBusyIndicator : SfContentView
    {
        /// <summary>Identifies the <see cref="AnimationType"/> bindable property.</summary>
        public static readonly BindableProperty AnimationTypeProperty =
            BindableProperty.Create(nameof(AnimationType), typeof(AnimationType), typeof(SfBusyIndicator), AnimationType.CircularMaterial);

        /// <summary>Identifies the <see cref="IsRunning"/> bindable property.</summary>
        public static readonly BindableProperty IsRunningProperty =
            BindableProperty.Create(nameof(IsRunning), typeof(bool), typeof(SfBusyIndicator), false);

        /// <summary>Identifies the <see cref="IndicatorColor"/> bindable property.</summary>
        public static readonly BindableProperty IndicatorColorProperty =
            BindableProperty.Create(nameof(IndicatorColor), typeof(Color), typeof(SfBusyIndicator), null);

        /// <summary>Identifies the <see cref="OverlayFill"/> bindable property.</summary>
        public static readonly BindableProperty OverlayFillProperty =
            BindableProperty.Create(nameof(OverlayFill), typeof(Brush), typeof(SfBusyIndicator), null);

        /// <summary>Identifies the <see cref="Title"/> bindable property.</summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(nameof(Title), typeof(string), typeof(SfBusyIndicator), string.Empty);

        /// <summary>Identifies the <see cref="TextColor"/> bindable property.</summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfBusyIndicator), null);

        /// <summary>Gets or sets the animation the indicator shows.</summary>
        public AnimationType AnimationType
        {
            get => (AnimationType)this.GetValue(AnimationTypeProperty);
            set => this.SetValue(AnimationTypeProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the indicator runs.</summary>
        public bool IsRunning
        {
            get => (bool)this.GetValue(IsRunningProperty);
            set => this.SetValue(IsRunningProperty, value);
        }

        /// <summary>Gets or sets the indicator's colour.</summary>
        public Color IndicatorColor
        {
            get => (Color)this.GetValue(IndicatorColorProperty);
            set => this.SetValue(IndicatorColorProperty, value);
        }

        /// <summary>Gets or sets the brush over the content while the indicator runs.</summary>
        public Brush OverlayFill
        {
            get => (Brush)this.GetValue(OverlayFillProperty);
            set => this.SetValue(OverlayFillProperty, value);
        }

        /// <summary>Gets or sets the text under the indicator.</summary>
        public string Title
        {
            get => (string)this.GetValue(TitleProperty);
            set => this.SetValue(TitleProperty, value);
        }

        /// <summary>Gets or sets the title's colour.</summary>
        public Color TextColor
        {
            get => (Color)this.GetValue(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
        }
    }
}
