using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    /// <summary>
    /// Interaction logic for MonthAgendaView.xaml
    /// </summary>
    public partial class MonthAgendaView : SampleView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MonthAgendaView"/> class.
        /// </summary>
        public MonthAgendaView()
        {
            // Builds the XAML tree, which creates the view model and attaches the behavior;
            // without it nothing renders.
            this.InitializeComponent();
        }
    }
}
