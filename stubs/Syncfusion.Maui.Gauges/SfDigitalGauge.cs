// Stand-in for Syncfusion.Maui.Gauges: a digital gauge. It keeps its text, character type and the
// look of its segments as set or bound; nothing is drawn.
namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// How a digital gauge forms each character.
    /// </summary>
    public enum DigitalGaugeCharacterType
    {
        /// <summary>Seven segments.</summary>
        SevenSegment,

        /// <summary>Fourteen segments.</summary>
        FourteenSegment,

        /// <summary>Sixteen segments.</summary>
        SixteenSegment,

        /// <summary>A matrix of eight by eight dots.</summary>
        EightCrossEightDotMatrix,

        /// <summary>The matrix of eight by eight dots, under its other name.</summary>
        EightCrossEightSegment = EightCrossEightDotMatrix,
    }

    /// <summary>
    /// A gauge that shows its text as segment or dot-matrix characters.
    /// </summary>
    public class SfDigitalGauge : View
    {
        /// <summary>Identifies the <see cref="Text"/> bindable property.</summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(SfDigitalGauge), string.Empty);

        /// <summary>Identifies the <see cref="CharacterType"/> bindable property.</summary>
        public static readonly BindableProperty CharacterTypeProperty =
            BindableProperty.Create(nameof(CharacterType), typeof(DigitalGaugeCharacterType), typeof(SfDigitalGauge), DigitalGaugeCharacterType.SevenSegment);

        /// <summary>Identifies the <see cref="CharacterHeight"/> bindable property.</summary>
        public static readonly BindableProperty CharacterHeightProperty =
            BindableProperty.Create(nameof(CharacterHeight), typeof(double), typeof(SfDigitalGauge), 60d);

        /// <summary>Identifies the <see cref="CharacterWidth"/> bindable property.</summary>
        public static readonly BindableProperty CharacterWidthProperty =
            BindableProperty.Create(nameof(CharacterWidth), typeof(double), typeof(SfDigitalGauge), 30d);

        /// <summary>Identifies the <see cref="CharacterSpacing"/> bindable property.</summary>
        public static readonly BindableProperty CharacterSpacingProperty =
            BindableProperty.Create(nameof(CharacterSpacing), typeof(double), typeof(SfDigitalGauge), 2d);

        /// <summary>Identifies the <see cref="CharacterStroke"/> bindable property.</summary>
        public static readonly BindableProperty CharacterStrokeProperty =
            BindableProperty.Create(nameof(CharacterStroke), typeof(Color), typeof(SfDigitalGauge), null);

        /// <summary>Identifies the <see cref="StrokeWidth"/> bindable property.</summary>
        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create(nameof(StrokeWidth), typeof(double), typeof(SfDigitalGauge), 2d);

        /// <summary>Identifies the <see cref="DisabledSegmentStroke"/> bindable property.</summary>
        public static readonly BindableProperty DisabledSegmentStrokeProperty =
            BindableProperty.Create(nameof(DisabledSegmentStroke), typeof(Color), typeof(SfDigitalGauge), null);

        /// <summary>Identifies the <see cref="DisabledSegmentAlpha"/> bindable property.</summary>
        public static readonly BindableProperty DisabledSegmentAlphaProperty =
            BindableProperty.Create(nameof(DisabledSegmentAlpha), typeof(double), typeof(SfDigitalGauge), 0.1d);

        /// <summary>Gets or sets the text shown.</summary>
        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }

        /// <summary>Gets or sets how each character is formed.</summary>
        public DigitalGaugeCharacterType CharacterType
        {
            get => (DigitalGaugeCharacterType)this.GetValue(CharacterTypeProperty);
            set => this.SetValue(CharacterTypeProperty, value);
        }

        /// <summary>Gets or sets each character's height.</summary>
        public double CharacterHeight
        {
            get => (double)this.GetValue(CharacterHeightProperty);
            set => this.SetValue(CharacterHeightProperty, value);
        }

        /// <summary>Gets or sets each character's width.</summary>
        public double CharacterWidth
        {
            get => (double)this.GetValue(CharacterWidthProperty);
            set => this.SetValue(CharacterWidthProperty, value);
        }

        /// <summary>Gets or sets the space between characters.</summary>
        public double CharacterSpacing
        {
            get => (double)this.GetValue(CharacterSpacingProperty);
            set => this.SetValue(CharacterSpacingProperty, value);
        }

        /// <summary>Gets or sets the colour of the lit segments.</summary>
        public Color CharacterStroke
        {
            get => (Color)this.GetValue(CharacterStrokeProperty);
            set => this.SetValue(CharacterStrokeProperty, value);
        }

        /// <summary>Gets or sets the width of the segments' stroke.</summary>
        public double StrokeWidth
        {
            get => (double)this.GetValue(StrokeWidthProperty);
            set => this.SetValue(StrokeWidthProperty, value);
        }

        /// <summary>Gets or sets the colour of the unlit segments.</summary>
        public Color DisabledSegmentStroke
        {
            get => (Color)this.GetValue(DisabledSegmentStrokeProperty);
            set => this.SetValue(DisabledSegmentStrokeProperty, value);
        }

        /// <summary>Gets or sets the opacity of the unlit segments, from 0 to 1.</summary>
        public double DisabledSegmentAlpha
        {
            get => (double)this.GetValue(DisabledSegmentAlphaProperty);
            set => this.SetValue(DisabledSegmentAlphaProperty, value);
        }
    }
}
