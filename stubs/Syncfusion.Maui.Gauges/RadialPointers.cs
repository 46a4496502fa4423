// Stand-in for Syncfusion.Maui.Gauges: a radial axis's pointers (needle and range). A pointer keeps
// its value within its axis's range; an interactive one is moved by a drag on its gauge, unless a
// ValueChanging handler cancels the move. Nothing is drawn.
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// A pointer that marks a value on a radial axis.
    /// </summary>
    public abstract class RadialPointer : Element
    {
        /// <summary>Identifies the <see cref="Value"/> bindable property.</summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(RadialPointer), 0d, coerceValue: (bindable, value) => bindable is RadialPointer { Parent: RadialAxis axis } ? axis.Clamp((double)value) : value);

        /// <summary>Identifies the <see cref="IsInteractive"/> bindable property.</summary>
        public static readonly BindableProperty IsInteractiveProperty =
            BindableProperty.Create(nameof(IsInteractive), typeof(bool), typeof(RadialPointer), false);

        /// <summary>
        /// Occurs before a drag moves the pointer to a new value; a handler may cancel the move.
        /// </summary>
        public event EventHandler<ValueChangingEventArgs>? ValueChanging;

        /// <summary>Gets or sets the value that the pointer marks, kept within its axis's range.</summary>
        public double Value
        {
            get => (double)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether a drag on the gauge moves the pointer.</summary>
        public bool IsInteractive
        {
            get => (bool)this.GetValue(IsInteractiveProperty);
            set => this.SetValue(IsInteractiveProperty, value);
        }

        /// <summary>
        /// Moves the pointer to the value that a drag gives, unless a ValueChanging handler cancels it.
        /// </summary>
        internal void DragTo(double value)
        {
            var args = new ValueChangingEventArgs { OldValue = this.Value, NewValue = value };
            this.ValueChanging?.Invoke(this, args);
            if (!args.Cancel)
            {
                this.Value = value;
            }
        }
    }

    /// <summary>
    /// A needle from the centre toward the value.
    /// </summary>
    public class NeedlePointer : RadialPointer
    {
        /// <summary>Identifies the <see cref="NeedleLength"/> bindable property.</summary>
        public static readonly BindableProperty NeedleLengthProperty =
            BindableProperty.Create(nameof(NeedleLength), typeof(double), typeof(NeedlePointer), 0.6d);

        /// <summary>Identifies the <see cref="NeedleLengthUnit"/> bindable property.</summary>
        public static readonly BindableProperty NeedleLengthUnitProperty =
            BindableProperty.Create(nameof(NeedleLengthUnit), typeof(SizeUnit), typeof(NeedlePointer), SizeUnit.Factor);

        /// <summary>Identifies the <see cref="NeedleStartWidth"/> bindable property.</summary>
        public static readonly BindableProperty NeedleStartWidthProperty =
            BindableProperty.Create(nameof(NeedleStartWidth), typeof(double), typeof(NeedlePointer), 0d);

        /// <summary>Identifies the <see cref="NeedleEndWidth"/> bindable property.</summary>
        public static readonly BindableProperty NeedleEndWidthProperty =
            BindableProperty.Create(nameof(NeedleEndWidth), typeof(double), typeof(NeedlePointer), 10d);

        /// <summary>Identifies the <see cref="NeedleFill"/> bindable property.</summary>
        public static readonly BindableProperty NeedleFillProperty =
            BindableProperty.Create(nameof(NeedleFill), typeof(Brush), typeof(NeedlePointer), null);

        /// <summary>Identifies the <see cref="KnobRadius"/> bindable property.</summary>
        public static readonly BindableProperty KnobRadiusProperty =
            BindableProperty.Create(nameof(KnobRadius), typeof(double), typeof(NeedlePointer), 0.08d);

        /// <summary>Identifies the <see cref="KnobSizeUnit"/> bindable property.</summary>
        public static readonly BindableProperty KnobSizeUnitProperty =
            BindableProperty.Create(nameof(KnobSizeUnit), typeof(SizeUnit), typeof(NeedlePointer), SizeUnit.Factor);

        /// <summary>Identifies the <see cref="TailLength"/> bindable property.</summary>
        public static readonly BindableProperty TailLengthProperty =
            BindableProperty.Create(nameof(TailLength), typeof(double), typeof(NeedlePointer), 0d);

        /// <summary>Identifies the <see cref="TailWidth"/> bindable property.</summary>
        public static readonly BindableProperty TailWidthProperty =
            BindableProperty.Create(nameof(TailWidth), typeof(double), typeof(NeedlePointer), 0d);

        /// <summary>Identifies the <see cref="KnobFill"/> bindable property.</summary>
        public static readonly BindableProperty KnobFillProperty =
            BindableProperty.Create(nameof(KnobFill), typeof(Brush), typeof(NeedlePointer), null);

        /// <summary>Identifies the <see cref="KnobStroke"/> bindable property.</summary>
        public static readonly BindableProperty KnobStrokeProperty =
            BindableProperty.Create(nameof(KnobStroke), typeof(Brush), typeof(NeedlePointer), null);

        /// <summary>Identifies the <see cref="KnobStrokeThickness"/> bindable property.</summary>
        public static readonly BindableProperty KnobStrokeThicknessProperty =
            BindableProperty.Create(nameof(KnobStrokeThickness), typeof(double), typeof(NeedlePointer), 0d);

        /// <summary>Gets or sets the needle's length, in <see cref="NeedleLengthUnit"/>.</summary>
        public double NeedleLength
        {
            get => (double)this.GetValue(NeedleLengthProperty);
            set => this.SetValue(NeedleLengthProperty, value);
        }

        /// <summary>Gets or sets how the needle's length is given.</summary>
        public SizeUnit NeedleLengthUnit
        {
            get => (SizeUnit)this.GetValue(NeedleLengthUnitProperty);
            set => this.SetValue(NeedleLengthUnitProperty, value);
        }

        /// <summary>Gets or sets the needle's width at the centre.</summary>
        public double NeedleStartWidth
        {
            get => (double)this.GetValue(NeedleStartWidthProperty);
            set => this.SetValue(NeedleStartWidthProperty, value);
        }

        /// <summary>Gets or sets the needle's width at its tip.</summary>
        public double NeedleEndWidth
        {
            get => (double)this.GetValue(NeedleEndWidthProperty);
            set => this.SetValue(NeedleEndWidthProperty, value);
        }

        /// <summary>Gets or sets the needle's fill.</summary>
        public Brush NeedleFill
        {
            get => (Brush)this.GetValue(NeedleFillProperty);
            set => this.SetValue(NeedleFillProperty, value);
        }

        /// <summary>Gets or sets the radius of the knob at the centre, in <see cref="KnobSizeUnit"/>.</summary>
        public double KnobRadius
        {
            get => (double)this.GetValue(KnobRadiusProperty);
            set => this.SetValue(KnobRadiusProperty, value);
        }

        /// <summary>Gets or sets how the knob's radius is given.</summary>
        public SizeUnit KnobSizeUnit
        {
            get => (SizeUnit)this.GetValue(KnobSizeUnitProperty);
            set => this.SetValue(KnobSizeUnitProperty, value);
        }

        /// <summary>Gets or sets the length of the tail behind the centre.</summary>
        public double TailLength
        {
            get => (double)this.GetValue(TailLengthProperty);
            set => this.SetValue(TailLengthProperty, value);
        }

        /// <summary>Gets or sets the width of the tail.</summary>
        public double TailWidth
        {
            get => (double)this.GetValue(TailWidthProperty);
            set => this.SetValue(TailWidthProperty, value);
        }

        /// <summary>Gets or sets the knob's fill.</summary>
        public Brush KnobFill
        {
            get => (Brush)this.GetValue(KnobFillProperty);
            set => this.SetValue(KnobFillProperty, value);
        }

        /// <summary>Gets or sets the knob's outline.</summary>
        public Brush KnobStroke
        {
            get => (Brush)this.GetValue(KnobStrokeProperty);
            set => this.SetValue(KnobStrokeProperty, value);
        }

        /// <summary>Gets or sets the width of the knob's outline, in <see cref="KnobSizeUnit"/>.</summary>
        public double KnobStrokeThickness
        {
            get => (double)this.GetValue(KnobStrokeThicknessProperty);
            set => this.SetValue(KnobStrokeThicknessProperty, value);
        }
    }

    /// <summary>
    /// A band along the axis from its minimum to the value.
    /// </summary>
    public class RangePointer : RadialPointer
    {
        /// <summary>Identifies the <see cref="PointerWidth"/> bindable property.</summary>
        public static readonly BindableProperty PointerWidthProperty =
            BindableProperty.Create(nameof(PointerWidth), typeof(double), typeof(RangePointer), 10d);

        /// <summary>Identifies the <see cref="WidthUnit"/> bindable property.</summary>
        public static readonly BindableProperty WidthUnitProperty =
            BindableProperty.Create(nameof(WidthUnit), typeof(SizeUnit), typeof(RangePointer), SizeUnit.Pixel);

        /// <summary>Identifies the <see cref="Fill"/> bindable property.</summary>
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(RangePointer), null);

        /// <summary>Identifies the <see cref="CornerStyle"/> bindable property.</summary>
        public static readonly BindableProperty CornerStyleProperty =
            BindableProperty.Create(nameof(CornerStyle), typeof(CornerStyle), typeof(RangePointer), CornerStyle.BothFlat);

        /// <summary>Identifies the <see cref="PointerOffset"/> bindable property.</summary>
        public static readonly BindableProperty PointerOffsetProperty =
            BindableProperty.Create(nameof(PointerOffset), typeof(double), typeof(RangePointer), 0d);

        /// <summary>Identifies the <see cref="OffsetUnit"/> bindable property.</summary>
        public static readonly BindableProperty OffsetUnitProperty =
            BindableProperty.Create(nameof(OffsetUnit), typeof(SizeUnit), typeof(RangePointer), SizeUnit.Pixel);

        /// <summary>Gets or sets the band's width, in <see cref="WidthUnit"/>.</summary>
        public double PointerWidth
        {
            get => (double)this.GetValue(PointerWidthProperty);
            set => this.SetValue(PointerWidthProperty, value);
        }

        /// <summary>Gets or sets how the band's width is given.</summary>
        public SizeUnit WidthUnit
        {
            get => (SizeUnit)this.GetValue(WidthUnitProperty);
            set => this.SetValue(WidthUnitProperty, value);
        }

        /// <summary>Gets or sets the band's fill.</summary>
        public Brush Fill
        {
            get => (Brush)this.GetValue(FillProperty);
            set => this.SetValue(FillProperty, value);
        }

        /// <summary>Gets or sets the shape of the band's ends.</summary>
        public CornerStyle CornerStyle
        {
            get => (CornerStyle)this.GetValue(CornerStyleProperty);
            set => this.SetValue(CornerStyleProperty, value);
        }

        /// <summary>Gets or sets the band's distance in from the axis line, in <see cref="OffsetUnit"/>.</summary>
        public double PointerOffset
        {
            get => (double)this.GetValue(PointerOffsetProperty);
            set => this.SetValue(PointerOffsetProperty, value);
        }

        /// <summary>Gets or sets how the offset is given.</summary>
        public SizeUnit OffsetUnit
        {
            get => (SizeUnit)this.GetValue(OffsetUnitProperty);
            set => this.SetValue(OffsetUnitProperty, value);
        }

        /// <summary>Gets the colours of the band's gradient, by axis value.</summary>
        public ObservableCollection<GaugeGradientStop> GradientStops { get; } = new ObservableCollection<GaugeGradientStop>();
    }
}
