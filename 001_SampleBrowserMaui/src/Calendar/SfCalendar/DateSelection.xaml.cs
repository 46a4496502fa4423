using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Calendar;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Inputs;
using Microsoft.Maui.Controls.Shapes;

namespace SampleBrowser.Maui.Calendar.SfCalendar
{
    /// <summary>
    /// This class provides functionality for the
    /// selection mode of the SfCalendar.
    /// </summary>
    public partial class DateSelection : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DateSelection"/> class.
        /// </summary>
        public DateSelection()
        {
            // Builds the XAML tree and attaches DateSelectionBehavior, which shows the hidden
            // cards; named elements like dateSelection stay null until this runs.
            this.InitializeComponent();
        }
    }
}
