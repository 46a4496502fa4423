using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Scheduler;

namespace SampleBrowser.Maui.Scheduler.SfScheduler
{
    /// <summary>
    /// Applies the getting started sample's options to its scheduler.
    /// </summary>
    public class GettingStartedBehavior : Behavior<SampleView>
    {
        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            var scheduler = bindable.FindByName<Syncfusion.Maui.Scheduler.SfScheduler>("Scheduler");
            void OnSwitch(string name, Action<bool> apply) => bindable.FindByName<SfSwitch>(name).StateChanged += (sender, e) => apply(e.NewValue == true);
            OnSwitch("allowViewNavigationSwitch", isOn => scheduler.AllowViewNavigation = isOn);
            OnSwitch("weekNumberSwitch", isOn => scheduler.ShowWeekNumber = isOn);
            OnSwitch("trailingDatesSwitch", isOn => scheduler.MonthView.ShowLeadingAndTrailingDates = isOn);
            OnSwitch("currentTimeIndicatorSwitch", isOn => scheduler.DaysView.ShowCurrentTimeIndicator = scheduler.TimelineView.ShowCurrentTimeIndicator = isOn);
            OnSwitch("visibleDaysSwitch", isOn => scheduler.DaysView.NumberOfVisibleDays = isOn ? 3 : -1);
            OnSwitch("datePickerButtonSwitch", isOn => scheduler.ShowDatePickerButton = isOn);
            bindable.FindByName<SfComboBox>("NavigationDirectionPicker").SelectionChanged += (sender, e) =>
            {
                if (Enum.TryParse<SchedulerMonthNavigationDirection>(e.AddedItems.FirstOrDefault()?.ToString(), out var direction))
                {
                    scheduler.MonthView.NavigationDirection = direction;
                }
            };
        }
    }

    /// <summary>
    /// Sets the calendar type sample's scheduler to the calendar whose option is checked.
    /// </summary>
    public class CalendarTypeBehavior : Behavior<SampleView>
    {
        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            var scheduler = bindable.FindByName<Syncfusion.Maui.Scheduler.SfScheduler>("Scheduler");
            foreach (var option in bindable.FindByName<Grid>("optionView").Children.OfType<SfRadioButton>())
            {
                option.StateChanged += (sender, e) =>
                {
                    if (e.IsChecked == true && Enum.TryParse<Syncfusion.Maui.Scheduler.CalendarType>(option.Text, out var calendarType))
                    {
                        scheduler.CalendarType = calendarType;
                    }
                };
            }
        }
    }

    /// <summary>
    /// Rounds the drop time of a dragged meeting to the step whose option is checked: 15 or 30
    /// minutes, or the exact time by default.
    /// </summary>
    public class DragAndDropBehavior : Behavior<SampleView>
    {
        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            var fifteen = bindable.FindByName<SfRadioButton>("option2");
            var thirty = bindable.FindByName<SfRadioButton>("option3");
            bindable.FindByName<Syncfusion.Maui.Scheduler.SfScheduler>("dragAndDrop").AppointmentDrop += (sender, e) =>
            {
                double step = fifteen.IsChecked == true ? 15 : thirty.IsChecked == true ? 30 : 0;
                if (step > 0)
                {
                    e.DropTime = e.DropTime.Date.AddMinutes(Math.Round(e.DropTime.TimeOfDay.TotalMinutes / step) * step);
                }
            };
        }
    }

    /// <summary>
    /// Shows the selected date's meetings of the month agenda sample, or "No events" when it
    /// has none.
    /// </summary>
    public class MonthAgendaViewBehavior : Behavior<SampleView>
    {
        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            var noEvents = bindable.FindByName<Label>("noEventsLabel");
            var list = bindable.FindByName<Microsoft.Maui.Controls.ListView>("appointmentListView");
            var scheduler = bindable.FindByName<Syncfusion.Maui.Scheduler.SfScheduler>("Scheduler");
            void Update(MonthAgendaViewViewModel viewModel)
            {
                noEvents.IsVisible = viewModel.SelectedDateMeetings.Count == 0;
                list.IsVisible = !noEvents.IsVisible;
            }

            // The scheduler gets its view model from its grid, which may come after the behavior.
            scheduler.BindingContextChanged += (sender, e) =>
            {
                if (scheduler.BindingContext is MonthAgendaViewViewModel viewModel)
                {
                    viewModel.PropertyChanged += (s, args) => Update(viewModel);
                    Update(viewModel);
                }
            };
        }
    }

    /// <summary>
    /// Shows the data binding view model's meetings in the appearance customization sample's
    /// scheduler, which the view builds without a source.
    /// </summary>
    public class AppearanceCustomizationBehavior : Behavior<Syncfusion.Maui.Scheduler.SfScheduler>
    {
        /// <inheritdoc/>
        protected override void OnAttachedTo(Syncfusion.Maui.Scheduler.SfScheduler bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.SetBinding(Syncfusion.Maui.Scheduler.SfScheduler.AppointmentsSourceProperty, nameof(SchedulerDataBindingViewModel.Events));
        }
    }

    /// <summary>
    /// The behavior the resource samples attach; their resource views need nothing more than
    /// their markup sets.
    /// </summary>
    public class ResourceViewBehavior : Behavior<SampleView>
    {
    }

    /// <summary>
    /// The behavior the heat map sample attaches; its cells take their colours from their
    /// template's converter.
    /// </summary>
    public class HeatMapBehavior : Behavior<Syncfusion.Maui.Scheduler.SfScheduler>
    {
    }
}
