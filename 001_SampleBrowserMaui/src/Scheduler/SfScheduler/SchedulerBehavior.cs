/*
 * Attaching subscribes to the scheduler's Tapped and DoubleTapped events. A tap on an appointment
 * whose data item is a Meeting, or that has none, opens the editor with its values. A double tap
 * on a cell or on the all-day panel opens an empty editor for a one-hour slot. The editor is a
 * Grid added to the scheduler's parent Grid in the same row and row span, so it covers the
 * scheduler. Only one editor exists at a time: editor holds it, and CloseEditor removes it. Save
 * and Delete change AppointmentsSource, which is either a list of SchedulerAppointment or a list
 * of Meeting, and may include series with a RecurrenceRule.
 */
using System.Collections;
using System.Collections.ObjectModel;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    /// <summary>
    /// Adds, edits and removes the scheduler's meetings through an editor shown over it: tapping
    /// a meeting edits it, and double tapping a free cell adds one there.
    /// </summary>
    public class SchedulerBehavior : Behavior<Syncfusion.Maui.Scheduler.SfScheduler>
    {
        private Syncfusion.Maui.Scheduler.SfScheduler? scheduler;

        /// <summary>
        /// The editor now shown, or null when none is open.
        /// </summary>
        private Grid? editor;

        /// <inheritdoc/>
        protected override void OnAttachedTo(Syncfusion.Maui.Scheduler.SfScheduler bindable)
        {
            base.OnAttachedTo(bindable);
            this.scheduler = bindable;
            bindable.Tapped += this.OnSchedulerTapped;
            bindable.DoubleTapped += this.OnSchedulerDoubleTapped;
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(Syncfusion.Maui.Scheduler.SfScheduler bindable)
        {
            bindable.Tapped -= this.OnSchedulerTapped;
            bindable.DoubleTapped -= this.OnSchedulerDoubleTapped;
            // Closing first removes any open editor from the host grid before the scheduler is
            // released.
            this.CloseEditor();
            this.scheduler = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnSchedulerTapped(object? sender, SchedulerTappedEventArgs e)
        {
            // The pattern accepts a Meeting data item or none; an appointment with any other data
            // item is ignored.
            if (e.Element == SchedulerElement.Appointment && e.Appointments?.FirstOrDefault() is SchedulerAppointment appointment && appointment.DataItem is Meeting or null)
            {
                this.OpenEditor(appointment, appointment.StartTime, appointment.EndTime, appointment.IsAllDay);
            }
        }

        private void OnSchedulerDoubleTapped(object? sender, SchedulerTappedEventArgs e)
        {
            if (e.Date is DateTime date && (e.Element == SchedulerElement.SchedulerCell || e.Element == SchedulerElement.AllDayPanel))
            {
                // In month view a cell gives midnight, so the new meeting starts at 9:00; a double
                // tap on such a cell yields 9:00 to 10:00. Other views keep the tapped time.
                DateTime start = date.TimeOfDay == TimeSpan.Zero && e.Element == SchedulerElement.SchedulerCell && this.scheduler!.View == SchedulerView.Month ? date.AddHours(9) : date;
                // A double tap on the all-day panel starts the editor with All day switched on.
                this.OpenEditor(null, start, start.AddHours(1), e.Element == SchedulerElement.AllDayPanel);
            }
        }

        /// <summary>
        /// Shows the editor of a meeting, or of a new one when <paramref name="appointment"/> is
        /// null, over the scheduler.
        /// </summary>
        private void OpenEditor(SchedulerAppointment? appointment, DateTime start, DateTime end, bool isAllDay)
        {
            // Closing first keeps a single editor even when a second tap arrives while one is
            // open.
            this.CloseEditor();
            // Without a parent Grid there is nowhere to overlay the editor, so nothing opens.
            if (this.scheduler?.Parent is not Grid host)
            {
                return;
            }

            var meeting = appointment?.DataItem as Meeting;
            var subject = new Entry { StyleId = "subjectEntry", Placeholder = "Add title", Text = appointment?.Subject ?? string.Empty };
            // A Meeting's own Location is preferred over the appointment's.
            var location = new Entry { StyleId = "locationEntry", Placeholder = "Add location", Text = meeting?.Location ?? appointment?.Location ?? string.Empty };
            var startDate = new DatePicker { StyleId = "startDatePicker", Date = start.Date };
            var startTime = new TimePicker { StyleId = "startTimePicker", Time = start.TimeOfDay };
            var endDate = new DatePicker { StyleId = "endDatePicker", Date = end.Date };
            var endTime = new TimePicker { StyleId = "endTimePicker", Time = end.TimeOfDay };
            var allDay = new Switch { StyleId = "allDaySwitch", IsToggled = isAllDay };
            var error = new Label { StyleId = "errorLabel", TextColor = Colors.Red, IsVisible = false };
            var save = new Button { StyleId = "saveButton", Text = "Save" };
            var cancel = new Button { StyleId = "cancelButton", Text = "Cancel" };
            // Delete is shown only for an existing appointment; this is what makes the
            // appointment! in its handler hold.
            var delete = new Button { StyleId = "deleteButton", Text = "Delete", IsVisible = appointment != null };
            save.Clicked += (s, e) =>
            {
                // An empty picker falls back to the starting value. With All day on, the times are
                // dropped, so both ends fall at midnight; otherwise, for example, a start date
                // with a time of 14:30 gives that day at 14:30.
                DateTime from = (startDate.Date ?? start.Date) + (allDay.IsToggled ? TimeSpan.Zero : startTime.Time ?? TimeSpan.Zero);
                DateTime to = (endDate.Date ?? end.Date) + (allDay.IsToggled ? TimeSpan.Zero : endTime.Time ?? TimeSpan.Zero);
                // An end equal to the start is accepted. An earlier end shows the error and leaves
                // the editor open without saving.
                if (to < from)
                {
                    error.Text = "The end must not be before the start.";
                    error.IsVisible = true;
                    return;
                }

                this.Save(meeting, appointment, subject.Text, location.Text, from, to, allDay.IsToggled);
                this.CloseEditor();
            };
            cancel.Clicked += (s, e) => this.CloseEditor();
            delete.Clicked += (s, e) =>
            {
                this.Delete(meeting, appointment!);
                this.CloseEditor();
            };

            this.editor = new Grid
            {
                StyleId = "appointmentEditor",
                Children =
                {
                    new VerticalStackLayout
                    {
                        subject, location, startDate, startTime, endDate, endTime,
                        new HorizontalStackLayout { new Label { Text = "All day" }, allDay },
                        error,
                        new HorizontalStackLayout { save, cancel, delete },
                    },
                },
            };
            // Copying the scheduler's row and row span places the editor exactly over it in the
            // host grid.
            Grid.SetRow(this.editor, Grid.GetRow(this.scheduler));
            Grid.SetRowSpan(this.editor, Grid.GetRowSpan(this.scheduler));
            host.Add(this.editor);
        }

        private void CloseEditor()
        {
            // Removes the editor only if it is still in a grid; with no editor, this only clears
            // the field.
            if (this.editor?.Parent is Grid host)
            {
                host.Remove(this.editor);
            }

            this.editor = null;
        }

        /// <summary>
        /// Adds a new meeting to the scheduler's meetings, or changes an edited one; a source of
        /// scheduler appointments gets an appointment. A meeting of a series keeps its first date
        /// and takes the new times of day and length.
        /// </summary>
        private void Save(Meeting? meeting, SchedulerAppointment? appointment, string subject, string location, DateTime from, DateTime to, bool isAllDay)
        {
            // This branch handles a source of SchedulerAppointment when there is no Meeting: it
            // edits the tapped appointment in place or makes a new one, and a blank subject
            // becomes "(No title)".
            if (meeting == null && this.scheduler!.AppointmentsSource is IList<SchedulerAppointment> appointments)
            {
                var edited = appointment ?? new SchedulerAppointment { Background = new SolidColorBrush(Color.FromArgb("#FF3D4FB5")) };
                (edited.Subject, edited.Location, edited.StartTime, edited.EndTime, edited.IsAllDay) = (string.IsNullOrWhiteSpace(subject) ? "(No title)" : subject, location, from, to, isAllDay);
                if (appointment == null)
                {
                    appointments.Add(edited);
                }
                else
                {
                    // Assigning the item to its own index lets a list that reports replacements
                    // signal the change. An appointment not found in the list gives an index of
                    // -1, and the assignment throws.
                    appointments[appointments.IndexOf(appointment)] = edited;
                }

                return;
            }

            // A new Meeting goes into any non-generic IList source; when the source is not an
            // IList, nothing is added.
            if (meeting == null)
            {
                (this.scheduler!.AppointmentsSource as IList)?.Add(new Meeting
                {
                    EventName = string.IsNullOrWhiteSpace(subject) ? "(No title)" : subject,
                    Location = location,
                    From = from,
                    To = to,
                    IsAllDay = isAllDay,
                    Background = new SolidColorBrush(Color.FromArgb("#FF3D4FB5")),
                });
                return;
            }

            // A meeting of a series keeps its first date. For example, a series starting on day D,
            // with an occurrence moved to 14:00–15:30 on a later day, becomes D 14:00 to D 15:30.
            if (!string.IsNullOrEmpty(meeting.RecurrenceRule))
            {
                TimeSpan length = to - from;
                from = meeting.From.Date + from.TimeOfDay;
                to = from + length;
            }

            meeting.EventName = subject;
            meeting.Location = location;
            meeting.IsAllDay = isAllDay;
            meeting.To = to;
            meeting.From = from;
        }

        /// <summary>
        /// Removes a meeting; of a series, only the occurrence's date is left out.
        /// </summary>
        private void Delete(Meeting? meeting, SchedulerAppointment appointment)
        {
            // A meeting with no rule, or an appointment with no meeting, is removed from the
            // source as a whole.
            if (string.IsNullOrEmpty(meeting?.RecurrenceRule))
            {
                (this.scheduler!.AppointmentsSource as IList)?.Remove(meeting ?? (object)appointment);
                return;
            }

            // For a series, only this occurrence's date is added to the exceptions, and the
            // collection is created on first use.
            meeting!.RecurrenceExceptions ??= new ObservableCollection<DateTime>();
            meeting.RecurrenceExceptions.Add(appointment.StartTime.Date);
            if (this.scheduler!.AppointmentsSource is IList meetings)
            {
                // Assigning the meeting to its own index lets a list that reports replacements
                // tell the scheduler that the series has changed.
                meetings[meetings.IndexOf(meeting)] = meeting;
            }
        }
    }
}
