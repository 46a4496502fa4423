/*
 * Code-behind for a sample view whose constructor only loads its XAML layout.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Calendar.SfCalendar
{
    public partial class FlightBooking : SampleView
    {
        public FlightBooking()
        {
            InitializeComponent();
        }

    }

}
