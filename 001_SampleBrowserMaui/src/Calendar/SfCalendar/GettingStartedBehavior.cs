using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Picker;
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

			PickerOptions.Choose<CalendarView>(bindable, "comboBox", view => calendar.View = view);
			PickerOptions.Choose<CalendarSelectionMode>(bindable, "selectionComboBox", mode =>
			{
				calendar.SelectionMode = mode;
				bindable.FindByName<Grid>("selectionDirectionGrid").IsVisible = mode is CalendarSelectionMode.Range or CalendarSelectionMode.MultiRange;
			});
			PickerOptions.Choose<CalendarSelectionShape>(bindable, "selectionShapeComboBox", shape => calendar.SelectionShape = shape);
			PickerOptions.Choose<CalendarRangeSelectionDirection>(bindable, "directionComboBox", direction => calendar.RangeSelectionDirection = direction);
			bindable.FindByName<DatePicker>("datePicker").DateSelected += (sender, e) => calendar.DisplayDate = e.NewDate ?? DateTime.Today;

			PickerOptions.Toggle(bindable, "allowViewNavigationSwitch", on => calendar.AllowViewNavigation = on);
			PickerOptions.Toggle(bindable, "weekNumberSwitch", on => calendar.MonthView.ShowWeekNumber = on);
			PickerOptions.Toggle(bindable, "trailingDatesSwitch", on => calendar.ShowTrailingAndLeadingDates = on);
			PickerOptions.Toggle(bindable, "enableDatesSwitch", on => calendar.SelectableDayPredicate = on ? null : date => date >= DateTime.Today);
			PickerOptions.Toggle(bindable, "enableSwipeSelectionSwitch", on => calendar.EnableSwipeSelection = on);
			PickerOptions.Toggle(bindable, "showActionButtonsSwitch", on => calendar.FooterView.ShowActionButtons = on);
			PickerOptions.Toggle(bindable, "showTodayButtonSwitch", on => calendar.FooterView.ShowTodayButton = on);
			PickerOptions.Toggle(bindable, "navigationToAdjacentMonthSwitch", on => calendar.NavigateToAdjacentMonth = on);
		}
	}
}
