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
        private static readonly DateTime Today = DateTime.Now.Date;

        [Fact]
        public void GettingStartedPlacesTheWeeksMeetingsAtTheirTimesAndAllDayOnesInTheAllDayPanel()
        {
            var (page, scheduler) = Open("GettingStarted");
            var events = ((SchedulerGettingStartedViewModel)scheduler.BindingContext).Events;
            var week = Enumerable.Range(0, 7).Select(day => Today.AddDays(-(int)Today.DayOfWeek + day)).ToList();
            Assert.Equal(SchedulerView.Week, scheduler.View);
            Assert.Contains(Today.ToString("MMMM yyyy"), Texts(page));

            var days = Part(scheduler, "DaysViewLayout");
            var meeting = events.First(item => !item.IsAllDay && week.Contains(item.StartTime.Date));
            var taps = Record(scheduler);
            days.SendTap(CenterOf(Part(days, "TimeSlotsView"), $"{meeting.StartTime:g}"));
            Assert.Equal(SchedulerElement.Appointment, taps.Single().Element);
            Assert.Same(meeting, taps.Single().Appointments!.Single());

            var holiday = events.Single(item => item.IsAllDay && week.Contains(item.StartTime.Date));
            var allDay = (SfView)Part(days, "AllDayAppointmentsView");
            Assert.Contains(allDay.GetSemanticsNodes(allDay.Width, allDay.Height)!, node => node.Text.StartsWith($"{holiday.Subject}, {holiday.StartTime:d}"));
            var slots = (SfView)Part(days, "TimeSlotsView");
            Assert.DoesNotContain(slots.GetSemanticsNodes(slots.Width, slots.Height)!, node => node.Text.StartsWith(holiday.Subject));
        }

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
            Rect bounds = frame ?? new Rect(0, 0, 800, 1400);
            (view as ICrossPlatformLayout)?.CrossPlatformMeasure(bounds.Width, bounds.Height);
            view.Arrange(bounds);
            (view as ICrossPlatformLayout)?.CrossPlatformArrange(new Rect(Point.Zero, bounds.Size));
            foreach (var child in ((IVisualTreeElement)view).GetVisualChildren().OfType<IView>())
            {
                LayOut(child, child.Frame);
            }
        }

        private static View Part(Element root, string typeName)
        {
            return root.GetVisualTreeDescendants().OfType<View>().First(view => view.GetType().Name == typeName);
        }

        // Where a screen reader finds the node read as the text: its centre, in the parent's coordinates.
        private static Point CenterOf(View view, string text)
        {
            var node = ((SfView)view).GetSemanticsNodes(view.Width, view.Height)!.First(node => node.Text == text);
            return new Point(view.Frame.X + node.Bounds.Center.X, view.Frame.Y + node.Bounds.Center.Y);
        }

        private static List<SchedulerTappedEventArgs> Record(SchedulerControl scheduler)
        {
            var taps = new List<SchedulerTappedEventArgs>();
            scheduler.Tapped += (sender, e) => taps.Add(e);
            return taps;
        }

        private static string Texts(Page page) => PageText.Render(page);
    }
}
