namespace SampleBrowser.Maui.Picker.SfDatePicker
{
    using SampleBrowser.Maui.Base;
    using Syncfusion.Maui.Picker;

    /// <summary>
    /// Joins the date picker sample's options to both its pickers (the framed one and the bordered
    /// one): the shared options, the switch that clears the selection (turned off, today is selected
    /// again) and the combo box of date formats.
    /// </summary>
    public class GettingStartedBehavior : Behavior<SampleView>
    {
        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            var pickers = new[] { bindable.FindByName<Syncfusion.Maui.Picker.SfDatePicker>("DatePicker"), bindable.FindByName<Syncfusion.Maui.Picker.SfDatePicker>("DatePicker1") };
            PickerOptions.Attach(bindable, pickers);
            PickerOptions.Toggle(bindable, "clearSelectionSwitch", clear => Array.ForEach(pickers, picker => picker.SelectedDate = clear ? null : DateTime.Today));
            PickerOptions.Choose<DatePickerFormat>(bindable, "formatComboBox", format => Array.ForEach(pickers, picker => picker.Format = format));
        }
    }
}
