/*
 * Holds references to the elements that GettingStarted creates in code, so its other members can
 * reach them after the view is built. Most settings pair a Grid with the SfSwitch or SfComboBox it
 * holds.
 */
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Sliders;

namespace SampleBrowser.Maui.Calendar.SfCalendar
{
	/// <summary>
	/// The named elements that <see cref="GettingStarted"/> builds in code.
	/// </summary>
	public partial class GettingStarted
	{
		private Border border;
		/// <summary>
		/// This field's type is written in full because, inside the
		/// SampleBrowser.Maui.Calendar.SfCalendar namespace, the bare name SfCalendar refers to
		/// that namespace rather than to the control.
		/// </summary>
		private Syncfusion.Maui.Calendar.SfCalendar Calendar;
		private SfComboBox comboBox;
		private SfComboBox selectionComboBox;
		private SfComboBox selectionShapeComboBox;
		private Grid selectionDirectionGrid;
		private Label selectionDirectionText;
		private SfComboBox directionComboBox;
		private DatePicker datePicker;
		private Grid allowViewNavigationGrid;
		private SfSwitch allowViewNavigationSwitch;
		private Grid weekNumberGrid;
		private SfSwitch weekNumberSwitch;
		private Grid trailingDatesGrid;
		private SfSwitch trailingDatesSwitch;
		private Grid enableDatesGrid;
		private SfSwitch enableDatesSwitch;
		private Grid enableSwipeSelectionGrid;
		private SfSwitch enableSwipeSelectionSwitch;
		private Grid showActionButtonGrid;
		private SfSwitch showActionButtonsSwitch;
		private Grid showTodayButtonGrid;
		private SfSwitch showTodayButtonSwitch;
		private Grid navigationToAdjacentMonthGrid;
		private SfSwitch navigationToAdjacentMonthSwitch;
		/// <summary>
		/// The label and slider for the corner radius setting.
		/// </summary>
		private Label cornerRadiusLabel;
		private SfSlider cornerRadiusSlider;
	}
}
