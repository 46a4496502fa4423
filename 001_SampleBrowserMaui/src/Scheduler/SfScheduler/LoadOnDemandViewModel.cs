using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    /// <summary>
    /// Loads the meetings of the dates the scheduler shows only when it asks for them, as from a
    /// slow service, with the busy indicator shown meanwhile.
    /// </summary>
    public class LoadOnDemandViewModel : INotifyPropertyChanged
    {
        /// <summary>How long the pretended service takes to answer.</summary>
        private static readonly TimeSpan LoadDelay = TimeSpan.FromMilliseconds(500);

        private ObservableCollection<Meeting>? events;

        private bool showBusyIndicator;

        private SchedulerView schedulerView = SchedulerView.Month;

        private int queryCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadOnDemandViewModel"/> class.
        /// </summary>
        public LoadOnDemandViewModel()
        {
            this.QueryAppointmentsCommand = new Command<SchedulerQueryAppointmentsEventArgs>(this.LoadMeetings);
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Gets the meetings of the dates last asked for.</summary>
        public ObservableCollection<Meeting>? Events
        {
            get => this.events;
            private set => this.Set(ref this.events, value);
        }

        /// <summary>Gets a value indicating whether meetings are being loaded.</summary>
        public bool ShowBusyIndicator
        {
            get => this.showBusyIndicator;
            private set => this.Set(ref this.showBusyIndicator, value);
        }

        /// <summary>Gets or sets the view the scheduler shows.</summary>
        public SchedulerView SchedulerView
        {
            get => this.schedulerView;
            set => this.Set(ref this.schedulerView, value);
        }

        /// <summary>Gets the command the scheduler asks for meetings with.</summary>
        public ICommand QueryAppointmentsCommand { get; }

        /// <summary>Gets or sets the date the scheduler opens on.</summary>
        public DateTime DisplayDate { get; set; } = DateTime.Now.Date;

        /// <summary>Gets or sets the earliest date the scheduler moves to.</summary>
        public DateTime MinDateTime { get; set; } = DateTime.Now.Date.AddMonths(-6);

        /// <summary>Gets or sets the latest date the scheduler moves to.</summary>
        public DateTime MaxDateTime { get; set; } = DateTime.Now.Date.AddMonths(6);

        /// <summary>
        /// Loads the meetings of the visible dates after the service's delay; an answer to a query
        /// that a later one replaced is dropped.
        /// </summary>
        private async void LoadMeetings(SchedulerQueryAppointmentsEventArgs args)
        {
            int query = ++this.queryCount;
            var dates = args.VisibleDates;
            var dispatcher = Application.Current?.Dispatcher;
            this.ShowBusyIndicator = true;
            await Task.Delay(LoadDelay);
            void Show()
            {
                if (query == this.queryCount)
                {
                    this.Events = SchedulerSampleData.CreateMeetings(dates[0], dates[dates.Count - 1]);
                    this.ShowBusyIndicator = false;
                }
            }

            if (dispatcher != null)
            {
                dispatcher.Dispatch(Show);
            }
            else
            {
                Show();
            }
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string? name = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
