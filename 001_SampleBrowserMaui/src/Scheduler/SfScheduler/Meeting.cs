using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    /// <summary>
    /// A meeting of the samples, shown by the scheduler through its appointment mapping.
    /// </summary>
    public class Meeting : INotifyPropertyChanged
    {
        private string eventName = string.Empty;
        private DateTime from;
        private DateTime to;
        private bool isAllDay;
        private string? location;

        /// <inheritdoc/>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>Gets or sets the meeting's name.</summary>
        public string EventName
        {
            get => this.eventName;
            set => this.Set(ref this.eventName, value);
        }

        /// <summary>Gets or sets the start.</summary>
        public DateTime From
        {
            get => this.from;
            set => this.Set(ref this.from, value);
        }

        /// <summary>Gets or sets the end.</summary>
        public DateTime To
        {
            get => this.to;
            set => this.Set(ref this.to, value);
        }

        /// <summary>Gets or sets a value indicating whether the meeting takes whole days.</summary>
        public bool IsAllDay
        {
            get => this.isAllDay;
            set => this.Set(ref this.isAllDay, value);
        }

        /// <summary>Gets or sets where the meeting is.</summary>
        public string? Location
        {
            get => this.location;
            set => this.Set(ref this.location, value);
        }

        /// <summary>Gets or sets notes about the meeting.</summary>
        public string? Notes { get; set; }

        /// <summary>Gets or sets the brush the meeting is shown with.</summary>
        public Brush Background { get; set; } = Brush.Blue;

        /// <summary>Gets or sets the time zone of the start, or null for the scheduler's.</summary>
        public TimeZoneInfo? StartTimeZone { get; set; }

        /// <summary>Gets or sets the time zone of the end, or null for the scheduler's.</summary>
        public TimeZoneInfo? EndTimeZone { get; set; }

        /// <summary>Gets or sets the identifier that changed occurrences name their series by.</summary>
        public object? Id { get; set; }

        /// <summary>Gets or sets the recurrence rule of a series.</summary>
        public string? RecurrenceRule { get; set; }

        /// <summary>Gets or sets the dates a series does not occur on.</summary>
        public ObservableCollection<DateTime>? RecurrenceExceptions { get; set; }

        /// <summary>Gets or sets, on a changed occurrence, the identifier of its series.</summary>
        public object? RecurrenceId { get; set; }

        /// <summary>Gets or sets the identifiers of the employees who attend.</summary>
        public ObservableCollection<object>? Resources { get; set; }

        private void Set<T>(ref T field, T value, [CallerMemberName] string? name = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// An employee, shown by the scheduler as a resource through its resource mapping.
    /// </summary>
    public class Employee
    {
        /// <summary>Gets or sets the name.</summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>Gets or sets the identifier meetings name the employee by.</summary>
        public object Id { get; set; } = string.Empty;

        /// <summary>Gets or sets the brush behind the employee's header.</summary>
        public Brush Background { get; set; } = Brush.Gray;

        /// <summary>Gets or sets the colour of the employee's header text.</summary>
        public Color Foreground { get; set; } = Colors.White;

        /// <summary>Gets or sets the file name of the employee's picture.</summary>
        public string ImageName { get; set; } = string.Empty;
    }
}
