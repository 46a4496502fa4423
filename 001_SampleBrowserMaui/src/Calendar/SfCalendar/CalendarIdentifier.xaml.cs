using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Calendar.SfCalendar
{
    /// <summary>
    /// Shows a calendar in the calendar system chosen among the radio buttons beside it; its
    /// behavior shows the desktop or phone layout and joins the buttons to the calendar.
    /// </summary>
    public partial class CalendarIdentifier : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalendarIdentifier"/> class.
        /// </summary>
        public CalendarIdentifier()
        {
            this.InitializeComponent();
        }
    }
}
