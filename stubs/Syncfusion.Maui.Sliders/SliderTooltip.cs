// Stand-in for Syncfusion.Maui.Sliders: a slider's tooltip. It keeps the format of the value it
// shows; nothing is drawn.
namespace Syncfusion.Maui.Sliders
{
    /// <summary>
    /// The tooltip that shows a slider's value while it is dragged.
    /// </summary>
    public class SliderTooltip : BindableObject
    {
        /// <summary>Identifies the <see cref="NumberFormat"/> bindable property.</summary>
        public static readonly BindableProperty NumberFormatProperty =
            BindableProperty.Create(nameof(NumberFormat), typeof(string), typeof(SliderTooltip), string.Empty);

        /// <summary>Gets or sets the format of the value shown, such as "0.0".</summary>
        public string NumberFormat
        {
            get => (string)this.GetValue(NumberFormatProperty);
            set => this.SetValue(NumberFormatProperty, value);
        }
    }
}
