// Stand-in for Syncfusion.Maui.Gauges: a band along a linear gauge's axis between two values, with
// widths at its start, middle and end and an optional view of the caller's; nothing is drawn.
using System.Collections.ObjectModel;

namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// A band along a linear gauge's axis from <see cref="StartValue"/> to <see cref="EndValue"/>.
    /// </summary>
    public class LinearRange : Element
    {
        /// <summary>Identifies the <see cref="StartValue"/> bindable property.</summary>
        public static readonly BindableProperty StartValueProperty =
            BindableProperty.Create(nameof(StartValue), typeof(double), typeof(LinearRange), 0d);

        /// <summary>Identifies the <see cref="EndValue"/> bindable property.</summary>
        public static readonly BindableProperty EndValueProperty =
            BindableProperty.Create(nameof(EndValue), typeof(double), typeof(LinearRange), 100d);

        /// <summary>Identifies the <see cref="StartWidth"/> bindable property.</summary>
        public static readonly BindableProperty StartWidthProperty =
            BindableProperty.Create(nameof(StartWidth), typeof(double), typeof(LinearRange), 10d);

        /// <summary>Identifies the <see cref="MidWidth"/> bindable property.</summary>
        public static readonly BindableProperty MidWidthProperty =
            BindableProperty.Create(nameof(MidWidth), typeof(double), typeof(LinearRange), double.NaN);

        /// <summary>Identifies the <see cref="EndWidth"/> bindable property.</summary>
        public static readonly BindableProperty EndWidthProperty =
            BindableProperty.Create(nameof(EndWidth), typeof(double), typeof(LinearRange), 10d);

        /// <summary>Identifies the <see cref="Position"/> bindable property.</summary>
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(GaugeElementPosition), typeof(LinearRange), GaugeElementPosition.Outside);

        /// <summary>Identifies the <see cref="Fill"/> bindable property.</summary>
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(LinearRange), null);

        /// <summary>Identifies the <see cref="Child"/> bindable property.</summary>
        public static readonly BindableProperty ChildProperty =
            BindableProperty.Create(nameof(Child), typeof(View), typeof(LinearRange), null, propertyChanged: GaugeChildren.Replace);

        /// <summary>Gets or sets the value where the band starts.</summary>
        public double StartValue
        {
            get => (double)this.GetValue(StartValueProperty);
            set => this.SetValue(StartValueProperty, value);
        }

        /// <summary>Gets or sets the value where the band ends.</summary>
        public double EndValue
        {
            get => (double)this.GetValue(EndValueProperty);
            set => this.SetValue(EndValueProperty, value);
        }

        /// <summary>Gets or sets the band's width at its start.</summary>
        public double StartWidth
        {
            get => (double)this.GetValue(StartWidthProperty);
            set => this.SetValue(StartWidthProperty, value);
        }

        /// <summary>Gets or sets the band's width at its middle; when not set, the band narrows or widens evenly.</summary>
        public double MidWidth
        {
            get => (double)this.GetValue(MidWidthProperty);
            set => this.SetValue(MidWidthProperty, value);
        }

        /// <summary>Gets or sets the band's width at its end.</summary>
        public double EndWidth
        {
            get => (double)this.GetValue(EndWidthProperty);
            set => this.SetValue(EndWidthProperty, value);
        }

        /// <summary>Gets or sets where the band stands relative to the line.</summary>
        public GaugeElementPosition Position
        {
            get => (GaugeElementPosition)this.GetValue(PositionProperty);
            set => this.SetValue(PositionProperty, value);
        }

        /// <summary>Gets or sets the band's fill.</summary>
        public Brush Fill
        {
            get => (Brush)this.GetValue(FillProperty);
            set => this.SetValue(FillProperty, value);
        }

        /// <summary>Gets the colours of the band's gradient, by axis value.</summary>
        public ObservableCollection<GaugeGradientStop> GradientStops { get; } = new ObservableCollection<GaugeGradientStop>();

        /// <summary>Gets or sets a view shown on the band.</summary>
        public View Child
        {
            get => (View)this.GetValue(ChildProperty);
            set => this.SetValue(ChildProperty, value);
        }
    }
}
