using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using Syncfusion.Maui.AIAssistView;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.SmartComponents.SmartComponents
{
    /// <summary>
    /// A person whose day the smart scheduler shows in a row of its own.
    /// </summary>
    public class ResourceInfo
    {
        /// <summary>Gets or sets the person's name.</summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>Gets or sets the person's id, which their appointments name.</summary>
        public int Id { get; set; }

        /// <summary>Gets or sets the row's and the person's appointments' background.</summary>
        public Brush Background { get; set; } = Brush.LightGray;

        /// <summary>Gets or sets the row's text colour.</summary>
        public Color Foreground { get; set; } = Colors.White;
    }

    /// <summary>
    /// The state of the smart scheduler sample: the people and their appointments of today (the
    /// offline data), and the AI assistant's conversation.
    /// </summary>
    public class SchedulerViewModel : INotifyPropertyChanged
    {
        private bool showAssistView;

        private bool showIndicator;

        /// <summary>
        /// Initializes a new instance of the <see cref="SchedulerViewModel"/> class.
        /// </summary>
        public SchedulerViewModel()
        {
            var colors = new[] { "#8B1FA9", "#D20100", "#FC571D", "#36B37B" };
            var names = new[] { "Emma", "Liam", "Olivia", "Noah" };
            for (int i = 0; i < names.Length; i++)
            {
                this.Resources.Add(new ResourceInfo { Name = names[i], Id = i + 1, Background = new SolidColorBrush(Color.FromArgb(colors[i])) });
            }

            // Each person is busy from their own hour for an hour, and after lunch.
            foreach (var resource in this.Resources)
            {
                this.AddAppointment(resource, "Project Review", DateTime.Today.AddHours(8 + resource.Id), TimeSpan.FromHours(1));
                this.AddAppointment(resource, "Client Call", DateTime.Today.AddHours(14), TimeSpan.FromMinutes(30 * resource.Id));
            }

            this.Messages.CollectionChanged += this.OnMessagesChanged;
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Gets the people shown.</summary>
        public ObservableCollection<ResourceInfo> Resources { get; } = new ObservableCollection<ResourceInfo>();

        /// <summary>Gets the appointments of the people.</summary>
        public ObservableCollection<SchedulerAppointment> Appointments { get; } = new ObservableCollection<SchedulerAppointment>();

        /// <summary>Gets the AI assistant's requests and responses.</summary>
        public ObservableCollection<IAssistItem> Messages { get; } = new ObservableCollection<IAssistItem>();

        /// <summary>Gets or sets a value indicating whether the AI assistant is shown.</summary>
        public bool ShowAssistView
        {
            get => this.showAssistView;
            set => this.SetProperty(ref this.showAssistView, value, nameof(this.ShowAssistView));
        }

        /// <summary>Gets a value indicating whether the assistant's header shows: while the conversation is empty.</summary>
        public bool ShowHeader => this.Messages.Count == 0;

        /// <summary>Gets or sets a value indicating whether the indicator shows that a response is awaited.</summary>
        public bool ShowIndicator
        {
            get => this.showIndicator;
            set => this.SetProperty(ref this.showIndicator, value, nameof(this.ShowIndicator));
        }

        /// <summary>
        /// Books a person's first free half hour of today's working hours (9:00 to 18:00).
        /// </summary>
        /// <param name="resource">The person.</param>
        /// <param name="subject">The appointment's subject.</param>
        /// <returns>The appointment booked, or null where the day is full.</returns>
        public SchedulerAppointment? BookFirstFreeTime(ResourceInfo resource, string subject)
        {
            var length = TimeSpan.FromMinutes(30);
            for (var start = DateTime.Today.AddHours(9); start + length <= DateTime.Today.AddHours(18); start += length)
            {
                if (!this.Appointments.Any(appointment => appointment.ResourceIds!.Contains(resource.Id) && appointment.StartTime < start + length && start < appointment.EndTime))
                {
                    return this.AddAppointment(resource, subject, start, length);
                }
            }

            return null;
        }

        private SchedulerAppointment AddAppointment(ResourceInfo resource, string subject, DateTime start, TimeSpan length)
        {
            var appointment = new SchedulerAppointment { Subject = subject, StartTime = start, EndTime = start + length, Background = resource.Background, ResourceIds = new ObservableCollection<object> { resource.Id } };
            this.Appointments.Add(appointment);
            return appointment;
        }

        private void OnMessagesChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.ShowHeader)));
        }

        private void SetProperty(ref bool field, bool value, string name)
        {
            field = value;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
