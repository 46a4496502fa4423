namespace SampleBrowser.Maui.Picker.SfTimePicker
{
    using SampleBrowser.Maui.Base;
    using Syncfusion.Maui.Picker;

    /// <summary>
    /// Joins the time picker sample's options to both its pickers (the framed one and the bordered
    /// one): the shared options, the switch that clears the selection (turned off, now is selected
    /// again, within the pickers' times), the combo box of time formats, and the time pickers that
    /// set the earliest and latest times that can be picked.
    /// </summary>
    public class GettingStartedBehavior : Behavior<SampleView>
    {
        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            var pickers = new[] { bindable.FindByName<Syncfusion.Maui.Picker.SfTimePicker>("TimePicker"), bindable.FindByName<Syncfusion.Maui.Picker.SfTimePicker>("TimePicker1") };
            PickerOptions.Attach(bindable, pickers);
            PickerOptions.Toggle(bindable, "clearSelectionSwitch", clear => Array.ForEach(pickers, picker => picker.SelectedTime = clear ? null : DateTime.Now.TimeOfDay));
            PickerOptions.Choose<PickerTimeFormat>(bindable, "formatComboBox", format => Array.ForEach(pickers, picker => picker.Format = format));
            Limit(bindable.FindByName<TimePicker>("minimumTime"), time => Array.ForEach(pickers, picker => picker.MinimumTime = time));
            Limit(bindable.FindByName<TimePicker>("maximumTime"), time => Array.ForEach(pickers, picker => picker.MaximumTime = time));
        }

        private static void Limit(TimePicker timePicker, Action<TimeSpan> apply)
        {
            timePicker.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(TimePicker.Time) && timePicker.Time is TimeSpan time)
                {
                    apply(time);
                }
            };
        }
    }
}
