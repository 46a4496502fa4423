// Stand-in for Syncfusion.Maui.Calendar: the look of the row of day names above a month's days. Nothing is drawn.
namespace Syncfusion.Maui.Calendar
{
    /// <summary>
    /// The look of the row of day names above a month's days.
    /// </summary>
    public class CalendarMonthHeaderView : BindableObject
    {
        /// <summary>Identifies the <see cref="Background"/> bindable property.</summary>
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Brush), typeof(CalendarMonthHeaderView), null);

        /// <summary>Gets or sets the background.</summary>
        public Brush Background
        {
            get => (Brush)this.GetValue(BackgroundProperty);
            set => this.SetValue(BackgroundProperty, value);
        }
    }
}
