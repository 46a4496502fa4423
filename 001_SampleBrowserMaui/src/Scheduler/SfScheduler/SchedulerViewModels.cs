using System.Collections.ObjectModel;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    /// <summary>
    /// The appointments of the getting started sample, two months either side of today, as
    /// scheduler appointments that need no mapping.
    /// </summary>
    public class SchedulerGettingStartedViewModel
    {
        /// <summary>Gets or sets the appointments.</summary>
        public ObservableCollection<SchedulerAppointment> Events { get; set; } = new ObservableCollection<SchedulerAppointment>(
            SchedulerSampleData.CreateMeetings(DateTime.Now.Date.AddMonths(-2), DateTime.Now.Date.AddMonths(2)).Select(meeting => new SchedulerAppointment
            {
                Subject = meeting.EventName,
                StartTime = meeting.From,
                EndTime = meeting.To,
                IsAllDay = meeting.IsAllDay,
                Location = meeting.Location,
                Background = meeting.Background,
            }));

        /// <summary>Gets or sets the date the scheduler opens on.</summary>
        public DateTime DisplayDate { get; set; } = DateTime.Now.Date;

        /// <summary>Gets or sets the earliest date the scheduler moves to.</summary>
        public DateTime MinDateTime { get; set; } = DateTime.Now.Date.AddMonths(-6);

        /// <summary>Gets or sets the latest date the scheduler moves to.</summary>
        public DateTime MaxDateTime { get; set; } = DateTime.Now.Date.AddMonths(6);
    }

    /// <summary>
    /// The meetings of the data binding samples: plain, to drag, and recurring.
    /// </summary>
    public class SchedulerDataBindingViewModel
    {
        /// <summary>Gets or sets the meetings.</summary>
        public ObservableCollection<Meeting> Events { get; set; } = SchedulerSampleData.CreateMeetings(DateTime.Now.Date.AddMonths(-2), DateTime.Now.Date.AddMonths(2));

        /// <summary>Gets or sets the date the scheduler opens on.</summary>
        public DateTime DisplayDate { get; set; } = DateTime.Now.Date;

        /// <summary>Gets or sets the earliest date the scheduler moves to.</summary>
        public DateTime MinDateTime { get; set; } = DateTime.Now.Date.AddMonths(-6);

        /// <summary>Gets or sets the latest date the scheduler moves to.</summary>
        public DateTime MaxDateTime { get; set; } = DateTime.Now.Date.AddMonths(6);

        /// <summary>Gets or sets the meetings of the drag and drop sample.</summary>
        public ObservableCollection<Meeting> DragEvents { get; set; } = SchedulerSampleData.CreateMeetings(DateTime.Now.Date.AddDays(-14), DateTime.Now.Date.AddDays(14));

        /// <summary>Gets or sets the recurring meetings.</summary>
        public ObservableCollection<Meeting> RecursiveEvents { get; set; } = SchedulerSampleData.CreateRecurringMeetings(DateTime.Now.Date);
    }

    /// <summary>
    /// The meetings of the calendar type sample.
    /// </summary>
    public class CalendarTypeViewModel
    {
        /// <summary>Gets or sets the meetings.</summary>
        public ObservableCollection<Meeting> Events { get; set; } = SchedulerSampleData.CreateMeetings(DateTime.Now.Date.AddMonths(-2), DateTime.Now.Date.AddMonths(2));

        /// <summary>Gets or sets the date the scheduler opens on.</summary>
        public DateTime DisplayDate { get; set; } = DateTime.Now.Date;
    }

    /// <summary>
    /// The employees and their meetings, for the samples that group days by resource.
    /// </summary>
    public class HorizontalResourceViewViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HorizontalResourceViewViewModel"/> class, with four employees.
        /// </summary>
        public HorizontalResourceViewViewModel()
            : this(4)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HorizontalResourceViewViewModel"/> class.
        /// </summary>
        /// <param name="employeeCount">How many employees there are.</param>
        protected HorizontalResourceViewViewModel(int employeeCount)
        {
            this.Resources = SchedulerSampleData.CreateEmployees(employeeCount);
            this.Events = SchedulerSampleData.CreateResourceMeetings(this.Resources, DateTime.Now.Date.AddMonths(-2), DateTime.Now.Date.AddMonths(2));
        }

        /// <summary>Gets or sets the employees.</summary>
        public ObservableCollection<Employee> Resources { get; set; }

        /// <summary>Gets or sets the employees' meetings.</summary>
        public ObservableCollection<Meeting> Events { get; set; }

        /// <summary>Gets or sets the date the scheduler opens on.</summary>
        public DateTime DisplayDate { get; set; } = DateTime.Now.Date;
    }

    /// <summary>
    /// The employees and their meetings, for the timeline resource sample.
    /// </summary>
    public class ResourceViewViewModel : HorizontalResourceViewViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceViewViewModel"/> class, with six employees.
        /// </summary>
        public ResourceViewViewModel()
            : base(6)
        {
        }
    }
}
