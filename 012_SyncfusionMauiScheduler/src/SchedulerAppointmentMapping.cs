using System.Collections;
using System.Collections.ObjectModel;
using System.Reflection;

namespace Syncfusion.Maui.Scheduler
{
    /// <summary>
    /// Names the properties of a business object that give an appointment's fields, so that the
    /// scheduler can show any objects as appointments. It is also usable as a markup extension.
    /// </summary>
    [AcceptEmptyServiceProvider]
    public class SchedulerAppointmentMapping : IMarkupExtension<SchedulerAppointmentMapping>
    {
        /// <summary>Gets or sets the property that gives the subject.</summary>
        public string? Subject { get; set; }

        /// <summary>Gets or sets the property that gives the start time.</summary>
        public string? StartTime { get; set; }

        /// <summary>Gets or sets the property that gives the end time.</summary>
        public string? EndTime { get; set; }

        /// <summary>Gets or sets the property that gives the background brush.</summary>
        public string? Background { get; set; }

        /// <summary>Gets or sets the property that tells whether the appointment is all-day.</summary>
        public string? IsAllDay { get; set; }

        /// <summary>Gets or sets the property that gives the start time zone.</summary>
        public string? StartTimeZone { get; set; }

        /// <summary>Gets or sets the property that gives the end time zone.</summary>
        public string? EndTimeZone { get; set; }

        /// <summary>Gets or sets the property that gives the recurrence exception dates.</summary>
        public string? RecurrenceExceptionDates { get; set; }

        /// <summary>Gets or sets the property that gives the recurrence rule.</summary>
        public string? RecurrenceRule { get; set; }

        /// <summary>Gets or sets the property that gives the pattern's identifier of a changed occurrence.</summary>
        public string? RecurrenceId { get; set; }

        /// <summary>Gets or sets the property that gives the identifier.</summary>
        public string? Id { get; set; }

        /// <summary>Gets or sets the property that gives the location.</summary>
        public string? Location { get; set; }

        /// <summary>Gets or sets the property that gives the resource identifiers.</summary>
        public string? ResourceIds { get; set; }

        /// <inheritdoc/>
        public SchedulerAppointmentMapping ProvideValue(IServiceProvider serviceProvider) => this;

        /// <inheritdoc/>
        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => this;

        /// <summary>
        /// Makes the appointment that a business object stands for.
        /// </summary>
        /// <param name="item">The business object.</param>
        /// <returns>The appointment, with the object as its data item.</returns>
        internal SchedulerAppointment CreateAppointment(object item)
        {
            var appointment = new SchedulerAppointment
            {
                DataItem = item,
                Subject = Read(item, this.Subject)?.ToString() ?? string.Empty,
                StartTime = Read(item, this.StartTime) is DateTime start ? start : default,
                EndTime = Read(item, this.EndTime) is DateTime end ? end : default,
                IsAllDay = Read(item, this.IsAllDay) is true,
                Location = Read(item, this.Location)?.ToString(),
                Id = Read(item, this.Id),
                RecurrenceRule = Read(item, this.RecurrenceRule) as string,
                RecurrenceId = Read(item, this.RecurrenceId),
                StartTimeZone = Read(item, this.StartTimeZone) as TimeZoneInfo,
                EndTimeZone = Read(item, this.EndTimeZone) as TimeZoneInfo,
            };
            switch (Read(item, this.Background))
            {
                case Brush brush:
                    appointment.Background = brush;
                    break;
                case Color color:
                    appointment.Background = new SolidColorBrush(color);
                    break;
            }

            if (Read(item, this.RecurrenceExceptionDates) is IEnumerable<DateTime> exceptions)
            {
                appointment.RecurrenceExceptionDates = new ObservableCollection<DateTime>(exceptions);
            }

            if (Read(item, this.ResourceIds) is IEnumerable ids and not string)
            {
                appointment.ResourceIds = new ObservableCollection<object>(ids.Cast<object>());
            }

            return appointment;
        }

        /// <summary>
        /// Writes new times and resources of an appointment back to its business object.
        /// </summary>
        /// <param name="item">The business object.</param>
        /// <param name="appointment">The appointment whose values are written.</param>
        internal void WriteBack(object item, SchedulerAppointment appointment)
        {
            Write(item, this.StartTime, appointment.StartTime);
            Write(item, this.EndTime, appointment.EndTime);
            if (appointment.ResourceIds != null && Read(item, this.ResourceIds) is IList ids && !ids.IsFixedSize)
            {
                ids.Clear();
                foreach (var id in appointment.ResourceIds)
                {
                    ids.Add(id);
                }
            }
        }

        private static PropertyInfo? Find(object item, string? name)
        {
            return string.IsNullOrEmpty(name) ? null : item.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
        }

        private static object? Read(object item, string? name) => Find(item, name)?.GetValue(item);

        private static void Write(object item, string? name, object value)
        {
            var property = Find(item, name);
            if (property != null && property.CanWrite)
            {
                property.SetValue(item, value);
            }
        }
    }
}
