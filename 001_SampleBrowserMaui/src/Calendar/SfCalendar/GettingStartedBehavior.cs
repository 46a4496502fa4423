using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Calendar;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.Calendar.SfCalendar
{
	/// <summary>
	/// Shows the getting started sample's calendar and joins its options to it: the combo boxes of
	/// views, selection modes, selection shapes and range directions (the directions show only for
	/// range selection), the date picker of the display date, and the switches of view navigation,
	/// week numbers, trailing and leading dates, past dates, swipe selection, the footer's buttons
	/// and navigation to the adjacent month.
	/// </summary>
	public class GettingStartedBehavior : Behavior<SampleView>
	{
		/// <inheritdoc/>
		protected override void OnAttachedTo(SampleView bindable)
		{
			base.OnAttachedTo(bindable);
			var calendar = bindable.FindByName<Syncfusion.Maui.Calendar.SfCalendar>("Calendar");
			bindable.FindByName<Border>("border").IsVisible = true;

			Choose<CalendarView>(bindable, "comboBox", view => calendar.View = view);
			Choose<CalendarSelectionMode>(bindable, "selectionComboBox", mode =>
			{
				calendar.SelectionMode = mode;
				bindable.FindByName<Grid>("selectionDirectionGrid").IsVisible = mode is CalendarSelectionMode.Range or CalendarSelectionMode.MultiRange;
			});
			Choose<CalendarSelectionShape>(bindable, "selectionShapeComboBox", shape => calendar.SelectionShape = shape);
			Choose<CalendarRangeSelectionDirection>(bindable, "directionComboBox", direction => calendar.RangeSelectionDirection = direction);
			bindable.FindByName<DatePicker>("datePicker").DateSelected += (sender, e) => calendar.DisplayDate = e.NewDate ?? DateTime.Today;

			Toggle(bindable, "allowViewNavigationSwitch", on => calendar.AllowViewNavigation = on);
			Toggle(bindable, "weekNumberSwitch", on => calendar.MonthView.ShowWeekNumber = on);
			Toggle(bindable, "trailingDatesSwitch", on => calendar.ShowTrailingAndLeadingDates = on);
			Toggle(bindable, "enableDatesSwitch", on => calendar.SelectableDayPredicate = on ? null : date => date >= DateTime.Today);
			Toggle(bindable, "enableSwipeSelectionSwitch", on => calendar.EnableSwipeSelection = on);
			Toggle(bindable, "showActionButtonsSwitch", on => calendar.FooterView.ShowActionButtons = on);
			Toggle(bindable, "showTodayButtonSwitch", on => calendar.FooterView.ShowTodayButton = on);
			Toggle(bindable, "navigationToAdjacentMonthSwitch", on => calendar.NavigateToAdjacentMonth = on);
		}

		private static void Toggle(SampleView sample, string name, Action<bool> apply)
		{
			var toggle = sample.FindByName<SfSwitch>(name);
			apply(toggle.IsOn);
			toggle.StateChanged += (sender, e) => apply(e.NewValue);
		}

		private static void Choose<TEnum>(SampleView sample, string name, Action<TEnum> apply)
			where TEnum : struct, Enum
		{
			var comboBox = sample.FindByName<SfComboBox>(name);
			comboBox.ItemsSource = Enum.GetNames<TEnum>();
			comboBox.SelectionChanged += (sender, e) =>
			{
				if (comboBox.SelectedItem is string value)
				{
					apply(Enum.Parse<TEnum>(value));
				}
			};
			comboBox.SelectedIndex = 0;
		}
	}
}
