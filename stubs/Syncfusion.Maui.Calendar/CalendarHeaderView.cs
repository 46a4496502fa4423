// Stand-in for Syncfusion.Maui.Calendar: the look of a calendar's header, which holds its title and its previous and next buttons. Nothing is drawn.
namespace Syncfusion.Maui.Calendar
{
    /// <summary>
    /// The look of a calendar's header.
    /// </summary>
    public class CalendarHeaderView : BindableObject
    {
        /// <summary>Identifies the <see cref="Background"/> bindable property.</summary>
        public static readonly BindableProperty BackgroundProperty =
            BindableProperty.Create(nameof(Background), typeof(Brush), typeof(CalendarHeaderView), null);

        /// <summary>Gets or sets the background.</summary>
        public Brush Background
        {
            get => (Brush)this.GetValue(BackgroundProperty);
            set => this.SetValue(BackgroundProperty, value);
        }
    }
}
