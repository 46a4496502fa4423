using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    /// <summary>
    /// The meetings of the month agenda sample, and those of the date selected in the month.
    /// </summary>
    public class MonthAgendaViewViewModel : INotifyPropertyChanged
    {
        private DateTime selectedDate;

        /// <summary>
        /// Initializes a new instance of the <see cref="MonthAgendaViewViewModel"/> class, with today selected.
        /// </summary>
        public MonthAgendaViewViewModel()
        {
            this.Events = SchedulerSampleData.CreateMeetings(DateTime.Now.Date.AddMonths(-2), DateTime.Now.Date.AddMonths(2));
            this.SelectedDate = DateTime.Now.Date;
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Gets or sets the meetings.</summary>
        public ObservableCollection<Meeting> Events { get; set; }

        /// <summary>Gets or sets the date the scheduler opens on.</summary>
        public DateTime DisplayDate { get; set; } = DateTime.Now.Date;

        /// <summary>Gets the meetings of the selected date, by start.</summary>
        public ObservableCollection<Meeting> SelectedDateMeetings { get; private set; } = new ObservableCollection<Meeting>();

        /// <summary>Gets a value indicating whether the selected date is today.</summary>
        public bool IsToday => this.SelectedDate.Date == DateTime.Now.Date;

        /// <summary>
        /// Gets or sets the selected date; setting it lists that date's meetings.
        /// </summary>
        public DateTime SelectedDate
        {
            get => this.selectedDate;
            set
            {
                this.selectedDate = value;
                this.SelectedDateMeetings = new ObservableCollection<Meeting>(this.Events
                    .Where(meeting => meeting.From.Date <= value.Date && meeting.To.Date >= value.Date)
                    .OrderBy(meeting => meeting.From));
                foreach (var name in new[] { nameof(this.SelectedDate), nameof(this.SelectedDateMeetings), nameof(this.IsToday) })
                {
                    this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
                }
            }
        }
    }
}
