// Stand-in for Syncfusion.Maui.Calendar: the settings of a calendar's month view: the template its
// day cells are made from, its row of day names and whether week numbers show. Nothing is drawn.
namespace Syncfusion.Maui.Calendar
{
    /// <summary>
    /// The settings of a calendar's month view.
    /// </summary>
    public class CalendarMonthView : BindableObject
    {
        /// <summary>Identifies the <see cref="CellTemplate"/> bindable property.</summary>
        public static readonly BindableProperty CellTemplateProperty =
            BindableProperty.Create(nameof(CellTemplate), typeof(DataTemplate), typeof(CalendarMonthView), null);

        /// <summary>Identifies the <see cref="HeaderView"/> bindable property.</summary>
        public static readonly BindableProperty HeaderViewProperty =
            BindableProperty.Create(nameof(HeaderView), typeof(CalendarMonthHeaderView), typeof(CalendarMonthView), null, defaultValueCreator: bindable => new CalendarMonthHeaderView());

        /// <summary>Identifies the <see cref="ShowWeekNumber"/> bindable property.</summary>
        public static readonly BindableProperty ShowWeekNumberProperty =
            BindableProperty.Create(nameof(ShowWeekNumber), typeof(bool), typeof(CalendarMonthView), false);

        /// <summary>Gets or sets the template of a day's cell; its binding context is the cell's <see cref="CalendarCellDetails"/>.</summary>
        public DataTemplate? CellTemplate
        {
            get => (DataTemplate?)this.GetValue(CellTemplateProperty);
            set => this.SetValue(CellTemplateProperty, value);
        }

        /// <summary>Gets or sets the look of the row of day names.</summary>
        public CalendarMonthHeaderView HeaderView
        {
            get => (CalendarMonthHeaderView)this.GetValue(HeaderViewProperty);
            set => this.SetValue(HeaderViewProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether each week's number shows.</summary>
        public bool ShowWeekNumber
        {
            get => (bool)this.GetValue(ShowWeekNumberProperty);
            set => this.SetValue(ShowWeekNumberProperty, value);
        }
    }
}
