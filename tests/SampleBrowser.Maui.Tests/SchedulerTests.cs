/*
 * Opens scheduler samples in the host at a device size and works them as a user would: header
 * buttons, taps and double taps on slots, long-press drags, the appointment editor and the
 * samples' own options. Open lays the scheduler out and Part finds an inner view by its type name.
 * CenterOf turns the text a screen reader reads for a slot, appointment or date into a point for a
 * tap on that view's parent. Dates count from Today with weeks starting on Sunday, so the view
 * models' events are matched against the same week and month grids the scheduler shows.
 */
using SampleBrowser.Maui.Host;
using SampleBrowser.Maui.Scheduler.SfScheduler;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Scheduler;
using Xunit;
using SchedulerControl = Syncfusion.Maui.Scheduler.SfScheduler;

namespace SampleBrowser.Maui.Tests
{
    public class SchedulerTests
    {
        /// <summary>
        /// Taken once when the class is first used, so every test and helper works from the same
        /// date; DayOfWeek counts Sunday as 0, so subtracting it gives the week's Sunday, as a
        /// Wednesday minus 3 days does.
        /// </summary>
        private static readonly DateTime Today = DateTime.Now.Date;

        [Fact]
        public void GettingStartedPlacesTheWeeksMeetingsAtTheirTimesAndAllDayOnesInTheAllDayPanel()
        {
            var (page, scheduler) = Open("GettingStarted");
            var events = ((SchedulerGettingStartedViewModel)scheduler.BindingContext).Events;
            // The seven dates of the current week from Sunday; week[3] is its Wednesday, whose
            // month and year the header shows.
            var week = Enumerable.Range(0, 7).Select(day => Today.AddDays(-(int)Today.DayOfWeek + day)).ToList();
            Assert.Equal(SchedulerView.Week, scheduler.View);
            Assert.Contains(week[3].ToString("MMMM yyyy"), Texts(page));

            var days = Part(scheduler, "DaysViewLayout");
            // The first timed meeting this week; tapping the slot read as its start time hits that
            // meeting.
            var meeting = events.First(item => !item.IsAllDay && week.Contains(item.StartTime.Date));
            var taps = Record(scheduler);
            days.SendTap(CenterOf(Part(days, "TimeSlotsView"), $"{meeting.StartTime:g}"));
            Assert.Equal(SchedulerElement.Appointment, taps.Single().Element);
            Assert.Same(meeting, taps.Single().Appointments!.Single());

            // The week's all-day meeting is read in the all-day panel as its subject and start
            // date, and never among the time slots.
            var holiday = events.Single(item => item.IsAllDay && week.Contains(item.StartTime.Date));
            var allDay = (SfView)Part(days, "AllDayAppointmentsView");
            Assert.Contains(allDay.GetSemanticsNodes(allDay.Width, allDay.Height)!, node => node.Text.StartsWith($"{holiday.Subject}, {holiday.StartTime:d}"));
            var slots = (SfView)Part(days, "TimeSlotsView");
            Assert.DoesNotContain(slots.GetSemanticsNodes(slots.Width, slots.Height)!, node => node.Text.StartsWith(holiday.Subject));
        }

        [Fact]
        public void HeaderButtonsMoveTheVisibleDatesAndSwitchTheView()
        {
            var (page, scheduler) = Open("GettingStarted");
            var changes = new List<SchedulerViewChangedEventArgs>();
            scheduler.ViewChanged += (sender, e) => changes.Add(e);
            DateTime weekStart = Today.AddDays(-(int)Today.DayOfWeek);

            // > moves the week view seven days on.
            Click(scheduler, ">");
            Assert.Equal(weekStart.AddDays(7), changes.Last().NewVisibleDates[0]);
            Assert.Equal(7, changes.Last().NewVisibleDates.Count);

            // Switching view takes two clicks: the button named after the current view, then the
            // new view's.
            Click(scheduler, "Week");
            Click(scheduler, "Month");
            Assert.Equal(SchedulerView.Month, scheduler.View);
            var month = changes.Last().NewVisibleDates;
            // The month shown is that of the next week's start; its grid starts on the Sunday on
            // or before the 1st and runs six weeks, 42 dates, so a 1st on a Thursday starts the
            // grid four days earlier.
            DateTime first = new DateTime(weekStart.AddDays(7).Year, weekStart.AddDays(7).Month, 1);
            Assert.Equal(42, month.Count);
            Assert.Equal(first.AddDays(-(int)first.DayOfWeek), month[0]);

            // < goes back one month, and the first label on the page, the header, names it.
            Click(scheduler, "<");
            Assert.Equal(first.AddMonths(-1).ToString("MMMM yyyy"), page.GetVisualTreeDescendants().OfType<Label>().First().Text);

            Click(scheduler, "Month");
            Click(scheduler, "Agenda");
            // The agenda lists the first timed meeting from the previous month's start with its
            // subject and short start and end times.
            var meeting = ((SchedulerGettingStartedViewModel)scheduler.BindingContext).Events.First(item => !item.IsAllDay && item.StartTime >= first.AddMonths(-1));
            Assert.Contains($"{meeting.Subject} {meeting.StartTime:t} - {meeting.EndTime:t}", Texts(page));
        }

        [Fact]
        public void TappingADateHeaderOpensItsDayWhenViewNavigationIsAllowed()
        {
            var (page, scheduler) = Open("GettingStarted");
            var days = Part(scheduler, "DaysViewLayout");
            // The Wednesday of this week: 3 minus the weekday, so from a Friday, 5, two days back.
            DateTime wednesday = Today.AddDays(3 - (int)Today.DayOfWeek);
            // The slot read as Wednesday midnight gives that day's column, and y 10 puts the tap
            // in the date header above the slots.
            var column = CenterOf(Part(days, "TimeSlotsView"), $"{wednesday:g}");

            days.SendTap(new Point(column.X, 10));

            // The header tap switches to the Day view on that date.
            Assert.Equal((SchedulerView.Day, wednesday), (scheduler.View, scheduler.DisplayDate));
        }

        [Fact]
        public void NavigationStopsAtTheMaximumDate()
        {
            var (page, scheduler) = Open("GettingStarted");
            // At the maximum date > has nowhere to go, so no ViewChanged is raised.
            scheduler.DisplayDate = scheduler.MaximumDateTime;
            var changes = new List<SchedulerViewChangedEventArgs>();
            scheduler.ViewChanged += (sender, e) => changes.Add(e);

            Click(scheduler, ">");

            Assert.Empty(changes);
        }

        [Fact]
        public void TappingAFreeSlotSelectsItAndTellsTheSelection()
        {
            var (page, scheduler) = Open("GettingStarted");
            var selections = new List<SchedulerSelectionChangedEventArgs>();
            scheduler.SelectionChanged += (sender, e) => selections.Add(e);
            var taps = Record(scheduler);
            var days = Part(scheduler, "DaysViewLayout");

            // The slot at 03:00 today, found by its start time text.
            days.SendTap(CenterOf(Part(days, "TimeSlotsView"), $"{Today.AddHours(3):g}"));

            Assert.Equal(Today.AddHours(3), selections.Single().NewValue);
            Assert.Equal(Today.AddHours(3), scheduler.SelectedDate);
            // The same tap is reported as a cell tap, not an appointment tap.
            Assert.Equal(SchedulerElement.SchedulerCell, taps.Single().Element);
        }

        [Fact]
        public void MonthAgendaListsTheMeetingsOfTheTappedDateOrNoEvents()
        {
            var (page, scheduler) = Open("MonthAgendaView");
            var viewModel = (MonthAgendaViewViewModel)scheduler.BindingContext;
            var month = Part(scheduler, "MonthViewLayout");
            DateTime date = Today.AddDays(1);

            // Month cells are read as the long date; tapping tomorrow's selects it in the
            // scheduler and in the view model, which lists that date's meetings in start order.
            month.SendTap(CenterOf(Part(month, "MonthView"), date.ToString("D")));

            Assert.Equal(date, scheduler.SelectedDate);
            Assert.Equal(date, viewModel.SelectedDate);
            Assert.Equal(viewModel.Events.Where(meeting => meeting.From.Date == date).OrderBy(meeting => meeting.From), viewModel.SelectedDateMeetings);
            Assert.False(page.Sample.FindByName<Label>("noEventsLabel").IsVisible);

            var changes = new List<SchedulerViewChangedEventArgs>();
            scheduler.ViewChanged += (sender, e) => changes.Add(e);
            // Five months on, the fourth date of the grid has no meetings, so the no-events label
            // shows.
            for (int step = 0; step < 5; step++)
            {
                Click(scheduler, ">");
            }

            // The new month's cells need a fresh layout, and the month view is fetched again
            // before its nodes are read.
            LayOut(scheduler);
            month = Part(scheduler, "MonthViewLayout");
            date = changes.Last().NewVisibleDates[3];
            month.SendTap(CenterOf(Part(month, "MonthView"), date.ToString("D")));
            Assert.Empty(viewModel.SelectedDateMeetings);
            Assert.True(page.Sample.FindByName<Label>("noEventsLabel").IsVisible);
        }

        [Fact]
        public void RecurringMeetingsOccurOnTheirRulesDatesButNotOnExceptions()
        {
            var (page, scheduler) = Open("RecursiveAppointments");
            Click(scheduler, "Week");
            Click(scheduler, "Month");
            LayOut(scheduler);
            var appointments = (SfView)Part(scheduler, "MonthAppointmentsView");
            // Each appointment in the month view is read as subject, start and end in the general
            // date-time format, the same way Text builds it.
            var texts = appointments.GetSemanticsNodes(appointments.Width, appointments.Height)!.Select(node => node.Text).ToList();
            DateTime start = Today.AddDays(-7);
            string Text(string subject, DateTime from, int hours) => $"{subject}, {from:g} - {from.AddHours(hours):g}";

            // Scrum is expected daily at 09:00 for 30 days from a week ago wherever the date falls
            // in the visible grid, except on days 2 and 9 of that run.
            for (int day = 0; day < 30; day++)
            {
                DateTime scrum = start.AddDays(day).AddHours(9);
                bool shown = SchedulerTests.IsInVisibleMonth(scrum);
                Assert.Equal(shown && day != 2 && day != 9, texts.Contains(Text("Scrum", scrum, 1)));
            }

            // The occurrence of day 9 is shown at 11:00 under its changed subject.
            Assert.Contains(Text("Scrum (moved)", start.AddDays(9).AddHours(11), 1), texts);
            var reviews = texts.Where(text => text.StartsWith("Performance Check, ")).ToList();
            Assert.NotEmpty(reviews);
            // Every Performance Check shown falls on a Monday, Wednesday or Friday and none before
            // the start; its date is cut out of the text between the first comma and the dash.
            Assert.All(reviews, text => Assert.Contains(DateTime.Parse(text.Split(", ")[1].Split(" - ")[0]).DayOfWeek, new[] { DayOfWeek.Monday, DayOfWeek.Wednesday, DayOfWeek.Friday }));
            Assert.DoesNotContain(reviews, text => DateTime.Parse(text.Split(", ")[1].Split(" - ")[0]) < start);
        }

        [Fact]
        public void ResourceRowsHoldTheMeetingsOfTheirEmployees()
        {
            var (page, scheduler) = Open("ResourceView");
            var viewModel = (ResourceViewViewModel)scheduler.BindingContext;
            var slots = (SfView)Part(scheduler, "TimeSlotsView");
            var nodes = slots.GetSemanticsNodes(slots.Width, slots.Height)!;
            // A timed meeting of this month that belongs to two employees.
            var shared = viewModel.Events.First(meeting => meeting.Resources!.Count == 2 && meeting.From.Month == Today.Month && !meeting.IsAllDay);

            // Its node appears once per employee row, and the row number is the node's top divided
            // by 100 and truncated, so a top of 250 gives row 2.
            var rows = nodes.Where(node => node.Text == $"{shared.EventName}, {shared.From:g} - {shared.To:g}").Select(node => (int)(node.Bounds.Y / 100)).ToList();

            // The expected rows are the positions in the view model's resource list of the
            // meeting's resource ids.
            var expected = shared.Resources!.Select(id => viewModel.Resources.IndexOf(viewModel.Resources.First(employee => employee.Id.Equals(id))));
            Assert.Equal(expected.OrderBy(row => row), rows.OrderBy(row => row));
        }

        [Theory]
        [InlineData("HorizontalGrouping", true)]
        [InlineData("DateWiseGrouping", false)]
        public void DayColumnsGroupByResourceOrByDateAsTheSampleSays(string sample, bool isResourceFirst)
        {
            var (page, scheduler) = Open(sample);
            var viewModel = (HorizontalResourceViewViewModel)scheduler.BindingContext;
            // From the Day view to the Week view, then a new layout for the wider grid.
            Click(scheduler, "Day");
            Click(scheduler, "Week");
            LayOut(scheduler);
            var days = Part(scheduler, "DaysViewLayout");
            var slots = Part(days, "TimeSlotsView");
            DateTime weekStart = Today.AddDays(-(int)Today.DayOfWeek);
            string second = viewModel.Resources[1].Name;
            var taps = Record(scheduler);

            // Slots are read as start time and resource name: the second employee's first day
            // against the first employee's second day. Grouped by resource, all of the first
            // employee's days come first, so the second employee's slot lies further right;
            // grouped by date, each day's employees sit together, so the second date lies further
            // right.
            var secondEmployee = CenterOf(slots, $"{weekStart.AddHours(3):g}, {second}");
            var secondDate = CenterOf(slots, $"{weekStart.AddDays(1).AddHours(3):g}, {viewModel.Resources[0].Name}");
            days.SendTap(secondEmployee);

            Assert.Equal(isResourceFirst, secondEmployee.X > secondDate.X);
            Assert.Equal(second, taps.Single().Resource!.Name);
            Assert.Equal(weekStart.AddHours(3), taps.Single().Date);
        }

        [Fact]
        public void LoadOnDemandAsksForTheVisibleDatesAndShowsWhatItLoads()
        {
            var (page, scheduler) = Open("LoadOnDemand");
            var viewModel = (LoadOnDemandViewModel)scheduler.BindingContext;
            // The busy indicator shows while the sample loads, and the appointments source is set
            // once the load ends.
            WaitUntil(() => !scheduler.ShowBusyIndicator && scheduler.AppointmentsSource != null);
            DateTime first = new DateTime(Today.Year, Today.Month, 1);
            // The load covers exactly the visible month grid: from the Sunday on or before the 1st
            // to 41 days later, the 42nd date.
            Assert.Equal(first.AddDays(-(int)first.DayOfWeek), viewModel.Events!.Min(meeting => meeting.From.Date));
            Assert.Equal(first.AddDays(41 - (int)first.DayOfWeek), viewModel.Events!.Max(meeting => meeting.From.Date));

            Click(scheduler, ">");
            // > starts a new load at once, which turns the busy indicator on until it ends.
            Assert.True(scheduler.ShowBusyIndicator);
            WaitUntil(() => !scheduler.ShowBusyIndicator);

            DateTime next = first.AddMonths(1);
            // The same events collection stays the source and now starts at the next month's grid
            // start.
            Assert.Same(viewModel.Events, scheduler.AppointmentsSource);
            Assert.Equal(next.AddDays(-(int)next.DayOfWeek), viewModel.Events!.Min(meeting => meeting.From.Date));
        }

        [Theory]
        [InlineData("option1", 12)]
        [InlineData("option2", 15)]
        [InlineData("option3", 0)]
        public void DraggingAMeetingMovesItToTheDropTimeRoundedAsTheOptionSays(string option, int minutes)
        {
            var (page, scheduler) = Open("DragAndDrop");
            // The checked option sets how a dropped time is rounded; the expected minutes past the
            // hour are 12, 15 and 0.
            page.Sample.FindByName<SfRadioButton>(option).IsChecked = true;

            var events = ((SchedulerDataBindingViewModel)scheduler.BindingContext).DragEvents;
            DateTime weekStart = Today.AddDays(-(int)Today.DayOfWeek);
            // A timed meeting this week, on Thursday at the latest and starting by 14:00, so
            // moving it two days and two hours keeps it in the same week and day.
            var meeting = events.First(item => !item.IsAllDay && item.From >= weekStart && item.From.DayOfWeek <= DayOfWeek.Thursday && item.From.Hour <= 14);
            DateTime original = meeting.From;
            TimeSpan length = meeting.To - meeting.From;
            var days = Part(scheduler, "DaysViewLayout");
            var slots = Part(days, "TimeSlotsView");
            Point from = CenterOf(slots, $"{meeting.EventName}, {meeting.From:g} - {meeting.To:g}");
            // Two day columns to the right, taking the slot view's width less 50 over seven days,
            // and 110.5 down.
            Point to = new Point(from.X + ((slots.Width - 50) / 7 * 2), from.Y + 110.5);

            // The long press picks the meeting up; the move and release drop it.
            days.SendLongPress(from);
            days.SendTouch(PointerActions.Moved, to);
            days.SendTouch(PointerActions.Released, to);

            // The meeting moves two days and two hours plus the option's minutes and keeps its
            // length.
            Assert.Equal(original.AddDays(2).AddHours(2).AddMinutes(minutes), meeting.From);
            Assert.Equal(length, meeting.To - meeting.From);
        }

        [Fact]
        public void DraggingAMeetingInTheMonthViewMovesItToTheDayItIsDroppedOn()
        {
            var (page, scheduler) = Open("DragAndDrop");
            Click(scheduler, "Week");
            Click(scheduler, "Month");
            // The month view shows activity indicators while it loads, so the drag waits until
            // none runs and lays the month out again.
            WaitUntil(() => !scheduler.GetVisualTreeDescendants().OfType<ActivityIndicator>().Any(indicator => indicator.IsRunning));
            LayOut(scheduler);
            // A meeting whose date and the date a week later both lie in the visible grid, so a
            // drop one row down stays on screen.
            var meeting = ((SchedulerDataBindingViewModel)scheduler.BindingContext).DragEvents.First(item => !item.IsAllDay && SchedulerTests.IsInVisibleMonth(item.From) && SchedulerTests.IsInVisibleMonth(item.From.AddDays(7)));
            DateTime original = meeting.From;
            var month = Part(scheduler, "MonthViewLayout");
            var appointments = Part(month, "MonthAppointmentsView");
            Point from = CenterOf(appointments, $"{meeting.EventName}, {meeting.From:g} - {meeting.To:g}");
            // One sixth of the appointments view's height is one of the grid's six week rows, so
            // the drop lands a week later.
            Point to = new Point(from.X, from.Y + (appointments.Height / 6));

            month.SendTouch(PointerActions.Pressed, from);
            month.SendLongPress(from);
            month.SendTouch(PointerActions.Released, to);

            Assert.Equal(original.AddDays(7), meeting.From);
        }

        [Fact]
        public void SchedulingAddsAMeetingWhereAFreeSlotIsDoubleTapped()
        {
            var (page, scheduler) = Open("Scheduling");
            var events = ((SchedulerDataBindingViewModel)scheduler.BindingContext).Events;
            var days = Part(scheduler, "DaysViewLayout");

            // A count of 2 makes the tap a double tap, which opens the appointment editor for that
            // slot.
            days.SendTap(CenterOf(Part(days, "TimeSlotsView"), $"{Today.AddHours(3):g}"), 2);
            Editor<Entry>(page, "subjectEntry").Text = "Design review";
            Click(page, "Save");

            var added = events.Single(meeting => meeting.EventName == "Design review");
            // The new meeting takes the tapped slot's hour: 03:00 to 04:00.
            Assert.Equal((Today.AddHours(3), Today.AddHours(4)), (added.From, added.To));
            var slots = (SfView)Part(days, "TimeSlotsView");
            Assert.Contains(slots.GetSemanticsNodes(slots.Width, slots.Height)!, node => node.Text.StartsWith("Design review, "));
            // After saving, the editor grid is gone from the page.
            Assert.Null(page.GetVisualTreeDescendants().OfType<Grid>().FirstOrDefault(grid => grid.StyleId == "appointmentEditor"));
        }

        [Fact]
        public void GettingStartedAddsAnAppointmentWhereAFreeSlotIsDoubleTappedAndEditsItWhenTapped()
        {
            var (page, scheduler) = Open("GettingStarted");
            var events = ((SchedulerGettingStartedViewModel)scheduler.BindingContext).Events;
            var days = Part(scheduler, "DaysViewLayout");
            var slots = (SfView)Part(days, "TimeSlotsView");

            days.SendTap(CenterOf(slots, $"{Today.AddHours(3):g}"), 2);
            Editor<Entry>(page, "subjectEntry").Text = "Design review";
            Click(page, "Save");
            var added = events.Single(appointment => appointment.Subject == "Design review");
            Assert.Equal((Today.AddHours(3), Today.AddHours(4)), (added.StartTime, added.EndTime));

            // A single tap on the new appointment opens the editor filled with it.
            days.SendTap(CenterOf(slots, $"Design review, {added.StartTime:g} - {added.EndTime:g}"));
            Assert.Equal("Design review", Editor<Entry>(page, "subjectEntry").Text);
            Editor<Entry>(page, "subjectEntry").Text = "Renamed";
            Click(page, "Save");
            Assert.Contains(slots.GetSemanticsNodes(slots.Width, slots.Height)!, node => node.Text == $"Renamed, {added.StartTime:g} - {added.EndTime:g}");
        }

        [Fact]
        public void SchedulingEditsAndRemovesATappedMeeting()
        {
            var (page, scheduler) = Open("Scheduling");
            var events = ((SchedulerDataBindingViewModel)scheduler.BindingContext).Events;
            var meeting = events.First(item => !item.IsAllDay && item.From.Date == Today);
            var days = Part(scheduler, "DaysViewLayout");
            var slots = Part(days, "TimeSlotsView");

            days.SendTap(CenterOf(slots, $"{meeting.EventName}, {meeting.From:g} - {meeting.To:g}"));
            Editor<Entry>(page, "subjectEntry").Text = "Renamed";
            // Ending at 23:00 today.
            Editor<TimePicker>(page, "endTimePicker").Time = new TimeSpan(23, 0, 0);
            Click(page, "Save");
            Assert.Equal(("Renamed", Today.AddHours(23)), (meeting.EventName, meeting.To));

            days.SendTap(CenterOf(slots, $"Renamed, {meeting.From:g} - {meeting.To:g}"));
            // The editor's Delete removes the meeting from the events collection.
            Click(page, "Delete");
            Assert.DoesNotContain(meeting, events);
        }

        [Fact]
        public void SchedulingRejectsAnEndBeforeTheStart()
        {
            var (page, scheduler) = Open("Scheduling");
            var meeting = ((SchedulerDataBindingViewModel)scheduler.BindingContext).Events.First(item => !item.IsAllDay && item.From.Date == Today);
            var (from, to) = (meeting.From, meeting.To);
            var days = Part(scheduler, "DaysViewLayout");

            days.SendTap(CenterOf(Part(days, "TimeSlotsView"), $"{meeting.EventName}, {meeting.From:g} - {meeting.To:g}"));
            // An end date the day before today comes before the meeting's start today.
            Editor<DatePicker>(page, "endDatePicker").Date = Today.AddDays(-1);
            Click(page, "Save");

            Assert.True(Editor<Label>(page, "errorLabel").IsVisible);
            // The rejected save leaves the meeting's start and end as they were.
            Assert.Equal((from, to), (meeting.From, meeting.To));
        }

        [Fact]
        public void DeletingAnOccurrenceLeavesTheRestOfItsSeries()
        {
            var (page, scheduler) = Open("RecursiveAppointments");
            var scrum = ((SchedulerDataBindingViewModel)scheduler.BindingContext).RecursiveEvents.First();
            var days = Part(scheduler, "DaysViewLayout");
            var slots = (SfView)Part(days, "TimeSlotsView");
            // The first date of this week, skipping today minus five and today plus two, with its
            // 09:00 occurrence.
            DateTime occurrence = Enumerable.Range(0, 7).Select(day => Today.AddDays(day - (int)Today.DayOfWeek))
                .First(day => day != Today.AddDays(-5) && day != Today.AddDays(2)).AddHours(9);

            days.SendTap(CenterOf(slots, $"Scrum, {occurrence:g} - {occurrence.AddHours(1):g}"));
            // Deleting one occurrence records its date as an exception on the series, and the
            // other occurrences stay.
            Click(page, "Delete");

            var texts = slots.GetSemanticsNodes(slots.Width, slots.Height)!.Select(node => node.Text).ToList();
            Assert.DoesNotContain($"Scrum, {occurrence:g} - {occurrence.AddHours(1):g}", texts);
            Assert.Contains(occurrence.Date, scrum.RecurrenceExceptions!);
            Assert.Contains(texts, text => text.StartsWith("Scrum, "));
        }

        [Fact]
        public void CalendarTypeCountsTheMonthInTheCheckedCalendar()
        {
            var (page, scheduler) = Open("CalendarType");
            var changes = new List<SchedulerViewChangedEventArgs>();
            scheduler.ViewChanged += (sender, e) => changes.Add(e);
            Click(scheduler, "Week");
            Click(scheduler, "Month");
            // System.Globalization's HijriCalendar gives each date's day in its Hijri month.
            var hijri = new System.Globalization.HijriCalendar();
            // The sample starts on the Hijri calendar, whose month begins somewhere in the grid's
            // first row.
            Assert.Contains(changes.Last().NewVisibleDates.Take(7), date => hijri.GetDayOfMonth(date) == 1);

            // Checking the Gregorian option switches the scheduler's calendar, and the first row
            // then holds a Gregorian 1st.
            page.GetVisualTreeDescendants().OfType<SfRadioButton>().Single(button => button.Text == "Gregorian").IsChecked = true;

            Assert.Equal(Syncfusion.Maui.Scheduler.CalendarType.Gregorian, scheduler.CalendarType);
            Assert.Contains(changes.Last().NewVisibleDates.Take(7), date => date.Day == 1);
            Assert.Contains(Today.ToString("MMMM yyyy"), Texts(page));
        }

        [Fact]
        public void HeatMapColoursEachDayOfTheMonthByItsActivityAndShowsNoOtherMonthsDays()
        {
            var (page, scheduler) = Open("HeatMap");
            var monthView = (SfView)Part(scheduler, "MonthView");
            // The heat map's cells are grids with the style id cellGrid, one per day of the
            // current month and none for other months.
            var cells = monthView.GetVisualTreeDescendants().OfType<Grid>().Where(grid => grid.StyleId == "cellGrid").ToList();
            var places = monthView.GetSemanticsNodes(monthView.Width, monthView.Height)!;

            Assert.Equal(Enumerable.Range(1, DateTime.DaysInMonth(Today.Year, Today.Month)).Select(day => new DateTime(Today.Year, Today.Month, day)), cells.Select(cell => ((SchedulerMonthCellDetails)cell.BindingContext).DateTime));
            Assert.All(cells, cell =>
            {
                var date = ((SchedulerMonthCellDetails)cell.BindingContext).DateTime;
                // Each cell lies on the place the screen reader gives its date, shows its day
                // number, and is filled with the colour DateToColorConverter gives that date.
                Assert.Equal(places.Single(node => node.Text == date.ToString("D")).Bounds.Center, cell.Frame.Center);
                Assert.Equal(date.Day.ToString(), ((Label)cell.Children[0]).Text);
                Assert.Equal(new DateToColorConverter().Convert(date, typeof(Color), null, null!), ((SolidColorBrush)cell.Background).Color);
            });
            // More than one colour, so the days are not all alike.
            Assert.True(cells.Select(cell => ((SolidColorBrush)cell.Background).Color).Distinct().Count() > 1);
        }

        [Fact]
        public void AppearanceCustomizationShowsTheWeeksMeetingsThroughItsTemplate()
        {
            var (page, scheduler) = Open("AppearanceCustomization");
            var events = ((SchedulerDataBindingViewModel)scheduler.BindingContext).Events;
            DateTime weekStart = Today.AddDays(-(int)Today.DayOfWeek);
            // The template's labels include each meeting's name and a " - " separator; only those
            // that are meeting names are compared.
            var names = Part(scheduler, "TimeSlotsView").GetVisualTreeDescendants().OfType<Label>().Select(label => label.Text).ToList();

            // The names of this week's timed meetings, compared sorted, so their order on screen
            // is not checked.
            var expected = events.Where(meeting => !meeting.IsAllDay && meeting.From >= weekStart && meeting.From < weekStart.AddDays(7)).Select(meeting => meeting.EventName);
            Assert.Equal(expected.OrderBy(name => name), names.Where(name => name != " - " && events.Any(meeting => meeting.EventName == name)).OrderBy(name => name));
        }

        [Fact]
        public void GettingStartedOptionsChangeTheScheduler()
        {
            var (page, scheduler) = Open("GettingStarted");
            var changes = new List<SchedulerViewChangedEventArgs>();
            scheduler.ViewChanged += (sender, e) => changes.Add(e);

            // With visible days on, the day view shows three days from today; week numbers are off
            // and month navigation is vertical.
            page.Sample.FindByName<SfSwitch>("visibleDaysSwitch").IsOn = true;
            page.Sample.FindByName<SfSwitch>("weekNumberSwitch").IsOn = false;
            page.Sample.FindByName<Syncfusion.Maui.Inputs.SfComboBox>("NavigationDirectionPicker").SelectedItem = "Vertical";
            Click(scheduler, "Week");
            Click(scheduler, "Day");

            Assert.Equal(new[] { Today, Today.AddDays(1), Today.AddDays(2) }, changes.Last().NewVisibleDates);
            Assert.False(scheduler.ShowWeekNumber);
            Assert.Equal(SchedulerMonthNavigationDirection.Vertical, scheduler.MonthView.NavigationDirection);
        }

        [Fact]
        public void ArrowKeysMoveTheSelectedMonthCellAndLeaveTheMonthAtItsEdge()
        {
            var (page, scheduler) = Open("GettingStarted");
            Click(scheduler, "Week");
            Click(scheduler, "Month");
            DateTime first = new DateTime(Today.Year, Today.Month, 1);
            DateTime last = first.AddMonths(1).AddDays(-1);
            // The second-to-last day of this month.
            scheduler.SelectedDate = last.AddDays(-1);

            scheduler.SendKeyDown(KeyboardKey.Right);
            Assert.Equal(last, scheduler.SelectedDate);

            // Down moves a week on, past the month's end, and the view follows to the next month,
            // which the header names.
            scheduler.SendKeyDown(KeyboardKey.Down);
            Assert.Equal(last.AddDays(7), scheduler.SelectedDate);
            Assert.Equal(last.AddDays(7).ToString("MMMM yyyy"), page.GetVisualTreeDescendants().OfType<Label>().First().Text);
        }

        [Fact]
        public void ACancelledDropLeavesTheMeetingWhereItWas()
        {
            var (page, scheduler) = Open("DragAndDrop");
            // Every drop is cancelled.
            scheduler.AppointmentDrop += (sender, e) => e.Cancel = true;
            var meeting = ((SchedulerDataBindingViewModel)scheduler.BindingContext).DragEvents.First(item => !item.IsAllDay && item.From.Date == Today);
            DateTime original = meeting.From;
            var days = Part(scheduler, "DaysViewLayout");
            Point from = CenterOf(Part(days, "TimeSlotsView"), $"{meeting.EventName}, {meeting.From:g} - {meeting.To:g}");

            days.SendLongPress(from);
            // Released 200 lower, the meeting would have moved had the drop gone through.
            days.SendTouch(PointerActions.Released, new Point(from.X, from.Y + 200));

            Assert.Equal(original, meeting.From);
        }

        /// <summary>
        /// Whether a date lies in the 42-day grid of the current month, starting on the Sunday on
        /// or before the 1st; a 1st on a Tuesday starts it two days earlier, and the end, 42 days
        /// on, is exclusive.
        /// </summary>
        private static bool IsInVisibleMonth(DateTime date)
        {
            DateTime first = new DateTime(Today.Year, Today.Month, 1);
            DateTime gridStart = first.AddDays(-(int)first.DayOfWeek);
            return date.Date >= gridStart && date.Date < gridStart.AddDays(42);
        }

        /// <summary>
        /// Starts the host, opens the sample from the Scheduler section, finds the single scheduler
        /// and lays it out so its parts have sizes and semantics nodes.
        /// </summary>
        private static (SamplePage Page, SchedulerControl Scheduler) Open(string sample)
        {
            var window = HostPlatform.Start();
            var page = (SamplePage)HostPlatform.Open(window, "Scheduler", sample);
            var scheduler = page.Sample.GetVisualTreeDescendants().OfType<SchedulerControl>().Single();
            LayOut(scheduler);
            return (page, scheduler);
        }

        // The host lays nothing out; this lays the scheduler out as a device would, 800 by 1400.
        private static void LayOut(IView view, Rect? frame = null)
        {
            // Measures before arranging, with the cross-platform arrange in the view's own
            // coordinates, then lays out every visual child in the frame that arrange gave it.
            Rect bounds = frame ?? new Rect(0, 0, 800, 1400);
            (view as ICrossPlatformLayout)?.CrossPlatformMeasure(bounds.Width, bounds.Height);
            view.Arrange(bounds);
            (view as ICrossPlatformLayout)?.CrossPlatformArrange(new Rect(Point.Zero, bounds.Size));
            foreach (var child in ((IVisualTreeElement)view).GetVisualChildren().OfType<IView>())
            {
                LayOut(child, child.Frame);
            }
        }

        /// <summary>
        /// Matches on the runtime type's name, so inner views are found without naming their types;
        /// the first in tree order wins.
        /// </summary>
        private static View Part(Element root, string typeName)
        {
            return root.GetVisualTreeDescendants().OfType<View>().First(view => view.GetType().Name == typeName);
        }

        // Where a screen reader finds the node read as the text: its centre, in the parent's coordinates.
        private static Point CenterOf(View view, string text)
        {
            var node = ((SfView)view).GetSemanticsNodes(view.Width, view.Height)!.First(node => node.Text == text);
            // Node bounds are in the view's own coordinates, and adding the view's frame offset
            // moves the point into the parent's, so a frame at x 50 and a node center at x 30 give
            // 80; this is why taps go to the parent view.
            return new Point(view.Frame.X + node.Bounds.Center.X, view.Frame.Y + node.Bounds.Center.Y);
        }

        private static List<SchedulerTappedEventArgs> Record(SchedulerControl scheduler)
        {
            // The handler stays subscribed, so the list keeps filling with every later tap.
            var taps = new List<SchedulerTappedEventArgs>();
            scheduler.Tapped += (sender, e) => taps.Add(e);
            return taps;
        }

        /// <summary>
        /// The page's text as PageText renders it, searched by substring.
        /// </summary>
        private static string Texts(Page page) => PageText.Render(page);

        private static T Editor<T>(Page page, string styleId)
            where T : View
        {
            // Single, so exactly one view of that type must carry the style id.
            return page.GetVisualTreeDescendants().OfType<T>().Single(view => view.StyleId == styleId);
        }

        private static void WaitUntil(Func<bool> condition)
        {
            // Up to 100 polls 50 milliseconds apart, about five seconds; the check after the loop
            // fails if the condition still does not hold.
            for (int wait = 0; wait < 100 && !condition(); wait++)
            {
                Thread.Sleep(50);
            }

            Assert.True(condition());
        }

        /// <summary>
        /// Takes the first Button in the tree with that text; SendClicked raises its click without
        /// any touch or hit test.
        /// </summary>
        private static void Click(Element root, string text)
        {
            ((IButtonController)root.GetVisualTreeDescendants().OfType<Button>().First(button => button.Text == text)).SendClicked();
        }
    }
}
