using Microsoft.Maui.Controls;
using Syncfusion.Maui.Calendar;

namespace Syncfusion.Maui.Chat;

/// <summary>
/// A class that represents a calendar message.
/// </summary>
public sealed class CalendarMessage : TextMessage, ICalendarMessage
{
    #region Properties

    ///<summary>
    /// Gets the DisplayMode as an input.
    ///</summary>
    public static readonly BindableProperty DisplayModeProperty =
    BindableProperty.Create(nameof(DisplayMode), typeof(CalendarView), typeof(CalendarMessage), CalendarView.Month);

    /// <summary>
    /// Gets or sets the value that represent the dispaly mode of calendar.
    /// </summary>
    public CalendarView DisplayMode
    {
        // The stored value is unboxed to CalendarView; the property type is fixed as CalendarView,
        // so a value of another type is rejected by SetValue before it can reach this cast.
        get { return (CalendarView)GetValue(DisplayModeProperty); }
        set { SetValue(DisplayModeProperty, value); }
    }

    ///<summary>
    /// Gets the SelectedDate as an input.
    ///</summary>
    public static readonly BindableProperty SelectedDateProperty =
    BindableProperty.Create(nameof(SelectedDate), typeof(DateTime), typeof(CalendarMessage), DateTime.Now);

    /// <summary>
    /// Gets or sets the value that represent the selected date of calendar.
    /// </summary>
    public DateTime SelectedDate
    {
        // The default DateTime.Now is taken once when the property is registered, so every
        // instance that never sets SelectedDate shares that same moment rather than its own
        // creation time.
        get { return (DateTime)GetValue(SelectedDateProperty); }
        set { SetValue(SelectedDateProperty, value); }
    }

    /// <summary>
    /// Gets or sets a value that indicates whether the input type is calendar.
    /// </summary>
    internal bool IsCalendarInput { get; set; }

    #endregion
}
