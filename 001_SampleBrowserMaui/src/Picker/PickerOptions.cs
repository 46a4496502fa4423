namespace SampleBrowser.Maui.Picker
{
    using SampleBrowser.Maui.Base;
    using Syncfusion.Maui.Buttons;
    using Syncfusion.Maui.Inputs;
    using Syncfusion.Maui.Picker;

    /// <summary>
    /// Joins the options that the picker samples share to their pickers: the switches named
    /// showHeaderSwitch, showColumnHeaderSwitch, showFooterSwitch and enableLoopingSwitch, and the
    /// combo box named textDisplayComboBox.
    /// </summary>
    internal static class PickerOptions
    {
        /// <summary>
        /// Applies the shared options to the pickers now and whenever they change.
        /// </summary>
        /// <param name="sample">The sample whose options are found by name.</param>
        /// <param name="pickers">The sample's pickers.</param>
        internal static void Attach(SampleView sample, params PickerBase[] pickers)
        {
            Toggle(sample, "showHeaderSwitch", on => Array.ForEach(pickers, picker => picker.HeaderView.Height = on ? 50 : 0));
            Toggle(sample, "showColumnHeaderSwitch", on => Array.ForEach(pickers, picker => picker.ColumnHeaderView.Height = on ? 40 : 0));
            Toggle(sample, "showFooterSwitch", on => Array.ForEach(pickers, picker => picker.FooterView.Height = on ? 40 : 0));
            Toggle(sample, "enableLoopingSwitch", on => Array.ForEach(pickers, picker => picker.EnableLooping = on));
            Choose<PickerTextDisplayMode>(sample, "textDisplayComboBox", mode => Array.ForEach(pickers, picker => picker.TextDisplayMode = mode));
        }

        /// <summary>
        /// Applies a switch's state now and whenever it is turned over.
        /// </summary>
        /// <param name="sample">The sample that holds the switch.</param>
        /// <param name="name">The switch's name.</param>
        /// <param name="apply">What the state does.</param>
        internal static void Toggle(SampleView sample, string name, Action<bool> apply)
        {
            var toggle = sample.FindByName<SfSwitch>(name);
            apply(toggle.IsOn);
            toggle.StateChanged += (sender, e) => apply(e.NewValue);
        }

        /// <summary>
        /// Fills a combo box with the names of an enumeration's values, applies the value chosen,
        /// and chooses the first.
        /// </summary>
        /// <typeparam name="TEnum">The enumeration.</typeparam>
        /// <param name="sample">The sample that holds the combo box.</param>
        /// <param name="name">The combo box's name.</param>
        /// <param name="apply">What the chosen value does.</param>
        internal static void Choose<TEnum>(SampleView sample, string name, Action<TEnum> apply)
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
