// Stand-in for Syncfusion.Maui.Calendar: which buttons a calendar's footer shows: today, and the
// OK and Cancel action buttons. Nothing is drawn.
namespace Syncfusion.Maui.Calendar
{
    /// <summary>
    /// Which buttons a calendar's footer shows.
    /// </summary>
    public class CalendarFooterView : BindableObject
    {
        /// <summary>Identifies the <see cref="ShowActionButtons"/> bindable property.</summary>
        public static readonly BindableProperty ShowActionButtonsProperty =
            BindableProperty.Create(nameof(ShowActionButtons), typeof(bool), typeof(CalendarFooterView), false);

        /// <summary>Identifies the <see cref="ShowTodayButton"/> bindable property.</summary>
        public static readonly BindableProperty ShowTodayButtonProperty =
            BindableProperty.Create(nameof(ShowTodayButton), typeof(bool), typeof(CalendarFooterView), false);

        /// <summary>Gets or sets a value indicating whether the OK and Cancel buttons show.</summary>
        public bool ShowActionButtons
        {
            get => (bool)this.GetValue(ShowActionButtonsProperty);
            set => this.SetValue(ShowActionButtonsProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the today button shows.</summary>
        public bool ShowTodayButton
        {
            get => (bool)this.GetValue(ShowTodayButtonProperty);
            set => this.SetValue(ShowTodayButtonProperty, value);
        }
    }
}
