namespace SampleBrowser.Maui.Picker.SfDateTimePicker
{
    using SampleBrowser.Maui.Base;
    using Syncfusion.Maui.Picker;

    /// <summary>
    /// Joins the date-time picker sample's options to both its pickers (the framed one and the
    /// bordered one): the shared options, the switch that clears the selection (turned off, now is
    /// selected again) and the combo boxes of date and time formats.
    /// </summary>
    public class GettingStartedBehavior : Behavior<SampleView>
    {
        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            var pickers = new[] { bindable.FindByName<Syncfusion.Maui.Picker.SfDateTimePicker>("DateTimePicker"), bindable.FindByName<Syncfusion.Maui.Picker.SfDateTimePicker>("DateTimePicker1") };
            PickerOptions.Attach(bindable, pickers);
            PickerOptions.Toggle(bindable, "clearSelectionSwitch", clear => Array.ForEach(pickers, picker => picker.SelectedDate = clear ? null : DateTime.Now));
            PickerOptions.Choose<DatePickerFormat>(bindable, "dateFormatComboBox", format => Array.ForEach(pickers, picker => picker.DateFormat = format));
            PickerOptions.Choose<PickerTimeFormat>(bindable, "timeFormatComboBox", format => Array.ForEach(pickers, picker => picker.TimeFormat = format));
        }
    }
}
