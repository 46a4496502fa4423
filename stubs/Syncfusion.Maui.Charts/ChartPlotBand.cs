// Stand-in for Syncfusion.Maui.Charts: plot bands, the bands or lines drawn across the plot between
// two values of an axis. They keep what is set; nothing is drawn.
namespace Syncfusion.Maui.Charts
{
    /// <summary>
    /// A band across the plot, with its look and text.
    /// </summary>
    public abstract class ChartPlotBand : BindableObject
    {
        /// <summary>
        /// Identifies the <see cref="Fill"/> bindable property.
        /// </summary>
        public static readonly BindableProperty FillProperty =
            BindableProperty.Create(nameof(Fill), typeof(Brush), typeof(ChartPlotBand), null);

        /// <summary>
        /// Identifies the <see cref="Stroke"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StrokeProperty =
            BindableProperty.Create(nameof(Stroke), typeof(Brush), typeof(ChartPlotBand), null);

        /// <summary>
        /// Identifies the <see cref="StrokeWidth"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StrokeWidthProperty =
            BindableProperty.Create(nameof(StrokeWidth), typeof(double), typeof(ChartPlotBand), 1d);

        /// <summary>
        /// Identifies the <see cref="Text"/> bindable property.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ChartPlotBand), string.Empty);

        /// <summary>
        /// Gets or sets the band's fill.
        /// </summary>
        public Brush? Fill
        {
            get => (Brush?)this.GetValue(FillProperty);
            set => this.SetValue(FillProperty, value);
        }

        /// <summary>
        /// Gets or sets the band's outline.
        /// </summary>
        public Brush? Stroke
        {
            get => (Brush?)this.GetValue(StrokeProperty);
            set => this.SetValue(StrokeProperty, value);
        }

        /// <summary>
        /// Gets or sets the outline's width.
        /// </summary>
        public double StrokeWidth
        {
            get => (double)this.GetValue(StrokeWidthProperty);
            set => this.SetValue(StrokeWidthProperty, value);
        }

        /// <summary>
        /// Gets or sets the band's text.
        /// </summary>
        public string Text
        {
            get => (string)this.GetValue(TextProperty);
            set => this.SetValue(TextProperty, value);
        }
    }

    /// <summary>
    /// A band between two values of a numerical axis, across the whole plot or, where the
    /// associated axis' start and end are set, only that span of the other axis.
    /// </summary>
    public class NumericalPlotBand : ChartPlotBand
    {
        /// <summary>
        /// Identifies the <see cref="Start"/> bindable property.
        /// </summary>
        public static readonly BindableProperty StartProperty =
            BindableProperty.Create(nameof(Start), typeof(double), typeof(NumericalPlotBand), double.NaN);

        /// <summary>
        /// Identifies the <see cref="End"/> bindable property.
        /// </summary>
        public static readonly BindableProperty EndProperty =
            BindableProperty.Create(nameof(End), typeof(double), typeof(NumericalPlotBand), double.NaN);

        /// <summary>
        /// Identifies the <see cref="AssociatedAxisStart"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AssociatedAxisStartProperty =
            BindableProperty.Create(nameof(AssociatedAxisStart), typeof(double), typeof(NumericalPlotBand), double.NaN);

        /// <summary>
        /// Identifies the <see cref="AssociatedAxisEnd"/> bindable property.
        /// </summary>
        public static readonly BindableProperty AssociatedAxisEndProperty =
            BindableProperty.Create(nameof(AssociatedAxisEnd), typeof(double), typeof(NumericalPlotBand), double.NaN);

        /// <summary>
        /// Gets or sets the value where the band starts; a band whose start and end are equal is a
        /// line.
        /// </summary>
        public double Start
        {
            get => (double)this.GetValue(StartProperty);
            set => this.SetValue(StartProperty, value);
        }

        /// <summary>
        /// Gets or sets the value where the band ends.
        /// </summary>
        public double End
        {
            get => (double)this.GetValue(EndProperty);
            set => this.SetValue(EndProperty, value);
        }

        /// <summary>
        /// Gets or sets where on the other axis the band starts; not a number spans from its start.
        /// </summary>
        public double AssociatedAxisStart
        {
            get => (double)this.GetValue(AssociatedAxisStartProperty);
            set => this.SetValue(AssociatedAxisStartProperty, value);
        }

        /// <summary>
        /// Gets or sets where on the other axis the band ends; not a number spans to its end.
        /// </summary>
        public double AssociatedAxisEnd
        {
            get => (double)this.GetValue(AssociatedAxisEndProperty);
            set => this.SetValue(AssociatedAxisEndProperty, value);
        }
    }

    /// <summary>
    /// The plot bands of an axis.
    /// </summary>
    public class ChartPlotBandCollection : System.Collections.ObjectModel.ObservableCollection<ChartPlotBand>
    {
    }
}
