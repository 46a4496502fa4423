// Stand-in for Syncfusion.Maui.ProgressBar: the look of a step in one status, and of its texts,
// kept as set.
namespace Syncfusion.Maui.ProgressBar
{
    /// <summary>
    /// What a step's marker shows.
    /// </summary>
    public enum StepContentType
    {
        /// <summary>The marker's own content.</summary>
        Default,

        /// <summary>A dot.</summary>
        Dot,
    }

    /// <summary>
    /// The look of a step in one status.
    /// </summary>
    public class StepSettings : BindableObject
    {
        /// <summary>Identifies the <see cref="ContentType"/> bindable property.</summary>
        public static readonly BindableProperty ContentTypeProperty =
            BindableProperty.Create(nameof(ContentType), typeof(StepContentType), typeof(StepSettings), StepContentType.Default);

        /// <summary>Identifies the <see cref="ContentFillColor"/> bindable property.</summary>
        public static readonly BindableProperty ContentFillColorProperty =
            BindableProperty.Create(nameof(ContentFillColor), typeof(Color), typeof(StepSettings), null);

        /// <summary>Identifies the <see cref="Background"/> bindable property.</summary>
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Brush), typeof(StepSettings), null);

        /// <summary>Identifies the <see cref="ProgressColor"/> bindable property.</summary>
        public static readonly BindableProperty ProgressColorProperty =
            BindableProperty.Create(nameof(ProgressColor), typeof(Color), typeof(StepSettings), null);

        /// <summary>Identifies the <see cref="TextStyle"/> bindable property.</summary>
        public static readonly BindableProperty TextStyleProperty =
            BindableProperty.Create(nameof(TextStyle), typeof(StepTextStyle), typeof(StepSettings), null);

        /// <summary>Gets or sets what the marker shows.</summary>
        public StepContentType ContentType
        {
            get => (StepContentType)this.GetValue(ContentTypeProperty);
            set => this.SetValue(ContentTypeProperty, value);
        }

        /// <summary>Gets or sets the colour of the marker's content.</summary>
        public Color? ContentFillColor
        {
            get => (Color?)this.GetValue(ContentFillColorProperty);
            set => this.SetValue(ContentFillColorProperty, value);
        }

        /// <summary>Gets or sets the marker's background.</summary>
        public Brush? Background
        {
            get => (Brush?)this.GetValue(BackgroundProperty);
            set => this.SetValue(BackgroundProperty, value);
        }

        /// <summary>Gets or sets the colour of the progress line.</summary>
        public Color? ProgressColor
        {
            get => (Color?)this.GetValue(ProgressColorProperty);
            set => this.SetValue(ProgressColorProperty, value);
        }

        /// <summary>Gets or sets the look of the step's texts.</summary>
        public StepTextStyle? TextStyle
        {
            get => (StepTextStyle?)this.GetValue(TextStyleProperty);
            set => this.SetValue(TextStyleProperty, value);
        }
    }

    /// <summary>
    /// The look of a step's texts.
    /// </summary>
    public class StepTextStyle : BindableObject
    {
        /// <summary>Identifies the <see cref="TextColor"/> bindable property.</summary>
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(StepTextStyle), null);

        /// <summary>Identifies the <see cref="FontAttributes"/> bindable property.</summary>
        public static readonly BindableProperty FontAttributesProperty =
            BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(StepTextStyle), FontAttributes.None);

        /// <summary>Gets or sets the texts' colour.</summary>
        public Color? TextColor
        {
            get => (Color?)this.GetValue(TextColorProperty);
            set => this.SetValue(TextColorProperty, value);
        }

        /// <summary>Gets or sets the texts' font attributes.</summary>
        public FontAttributes FontAttributes
        {
            get => (FontAttributes)this.GetValue(FontAttributesProperty);
            set => this.SetValue(FontAttributesProperty, value);
        }
    }
}
