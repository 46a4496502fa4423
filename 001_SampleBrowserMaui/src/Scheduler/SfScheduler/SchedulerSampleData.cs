using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    /// <summary>
    /// The meetings and employees of the scheduler samples. Each date always gets the same
    /// meetings, so a range asked for twice gives the same data.
    /// </summary>
    internal static class SchedulerSampleData
    {
        private static readonly string[] Subjects =
        {
            "General Meeting", "Plan Execution", "Project Plan", "Consulting", "Support",
            "Development Meeting", "Scrum", "Project Completion", "Release updates", "Performance Check",
        };

        private static readonly string[] Backgrounds =
        {
            "#FF8B1FA9", "#FFD20100", "#FFFC571D", "#FF36B37B", "#FF3D4FB5",
            "#FFE47C73", "#FF636363", "#FF85461E", "#FF0F8644", "#FF00ABA9",
        };

        private static readonly string[] Names = { "Sophia", "Zoey Addison", "James William", "Stephen", "Daniel", "Emilia" };

        /// <summary>
        /// Makes the meetings from one date to another: one to three a day between 9 AM and 6 PM,
        /// and an all-day one every seventh date.
        /// </summary>
        internal static ObservableCollection<Meeting> CreateMeetings(DateTime first, DateTime last)
        {
            var meetings = new ObservableCollection<Meeting>();
            for (DateTime date = first.Date; date <= last.Date; date = date.AddDays(1))
            {
                int day = (date - new DateTime(2000, 1, 1)).Days;
                if (day % 7 == 0)
                {
                    meetings.Add(Create(day + 5, date, date, true));
                }

                for (int index = 0; index < 1 + (day % 3); index++)
                {
                    DateTime start = date.AddHours(9 + ((day + (3 * index)) % 8));
                    meetings.Add(Create(day + index, start, start.AddHours(1 + ((day + index) % 2)), false));
                }
            }

            return meetings;
        }

        /// <summary>
        /// Makes recurring meetings around a date: a daily scrum with exception dates and one
        /// changed occurrence, a weekly review, a monthly plan and a yearly party.
        /// </summary>
        internal static ObservableCollection<Meeting> CreateRecurringMeetings(DateTime date)
        {
            DateTime start = date.Date.AddDays(-7);
            var scrum = Create(6, start.AddHours(9), start.AddHours(10), false);
            scrum.Id = 1;
            scrum.RecurrenceRule = "FREQ=DAILY;INTERVAL=1;COUNT=30";
            scrum.RecurrenceExceptions = new ObservableCollection<DateTime> { start.AddDays(2), start.AddDays(9) };
            var changed = Create(6, start.AddDays(9).AddHours(11), start.AddDays(9).AddHours(12), false);
            changed.EventName = "Scrum (moved)";
            changed.RecurrenceId = 1;
            var review = Create(9, start.AddHours(14), start.AddHours(15), false);
            review.RecurrenceRule = "FREQ=WEEKLY;INTERVAL=1;BYDAY=MO,WE,FR;COUNT=20";
            var plan = Create(2, start.AddHours(16), start.AddHours(17), false);
            plan.RecurrenceRule = $"FREQ=MONTHLY;BYMONTHDAY={start.Day};INTERVAL=1;COUNT=12";
            var party = Create(4, start.AddDays(10), start.AddDays(10), true);
            party.EventName = "Annual Party";
            party.RecurrenceRule = "FREQ=YEARLY;INTERVAL=1;COUNT=5";
            return new ObservableCollection<Meeting> { scrum, changed, review, plan, party };
        }

        /// <summary>
        /// Makes the employees the resource samples group by.
        /// </summary>
        internal static ObservableCollection<Employee> CreateEmployees(int count)
        {
            return new ObservableCollection<Employee>(Names.Take(count).Select((name, index) => new Employee
            {
                Name = name,
                Id = 5601 + index,
                Background = new SolidColorBrush(Color.FromArgb(Backgrounds[index])),
                ImageName = $"people_circle{index}.png",
            }));
        }

        /// <summary>
        /// Makes the meetings of the employees: each date's meetings go to one employee in turn,
        /// and every third goes to the next employee as well.
        /// </summary>
        internal static ObservableCollection<Meeting> CreateResourceMeetings(IList<Employee> employees, DateTime first, DateTime last)
        {
            var meetings = CreateMeetings(first, last);
            for (int index = 0; index < meetings.Count; index++)
            {
                meetings[index].Resources = new ObservableCollection<object> { employees[index % employees.Count].Id };
                if (index % 3 == 0)
                {
                    meetings[index].Resources!.Add(employees[(index + 1) % employees.Count].Id);
                }
            }

            return meetings;
        }

        private static Meeting Create(int index, DateTime from, DateTime to, bool isAllDay)
        {
            return new Meeting
            {
                EventName = isAllDay ? "Holiday" : Subjects[index % Subjects.Length],
                From = from,
                To = to,
                IsAllDay = isAllDay,
                Location = index % 2 == 0 ? "Chennai" : "London",
                Notes = Subjects[(index + 3) % Subjects.Length],
                Background = new SolidColorBrush(Color.FromArgb(Backgrounds[index % Backgrounds.Length])),
            };
        }
    }
}
