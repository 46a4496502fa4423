// Stand-in for Syncfusion.Maui.Gauges: a view placed on a radial axis, kept as the annotation's
// child so that it takes the gauge's binding context and shows in its tree. Nothing is drawn.
namespace Syncfusion.Maui.Gauges
{
    /// <summary>
    /// A view placed on a radial axis.
    /// </summary>
    [ContentProperty(nameof(Content))]
    public class GaugeAnnotation : Element
    {
        /// <summary>Identifies the <see cref="Content"/> bindable property.</summary>
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(GaugeAnnotation), null, propertyChanged: GaugeChildren.Replace);

        /// <summary>Gets or sets the view placed on the axis.</summary>
        public View Content
        {
            get => (View)this.GetValue(ContentProperty);
            set => this.SetValue(ContentProperty, value);
        }
    }
}
