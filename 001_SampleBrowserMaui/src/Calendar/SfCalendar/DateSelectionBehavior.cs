using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Calendar;
using Syncfusion.Maui.Inputs;

namespace SampleBrowser.Maui.Calendar.SfCalendar
{
    /// <summary>
    /// Shows the date selection sample's card (framed on iOS and Mac, bordered elsewhere), sets its
    /// calendar's selection mode from the combo box, and writes above the calendar what to select
    /// and what is selected.
    /// </summary>
    public class DateSelectionBehavior : Behavior<SampleView>
    {
        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
#if IOS || MACCATALYST
            var (card, suffix) = ("frame", string.Empty);
#else
            var (card, suffix) = ("border", "1");
#endif
            // The view's content comes after its behaviors in the XAML, and its attributes hide the
            // card again: the card is shown once the content is set too.
            var border = bindable.FindByName<Border>(card);
            border.IsVisible = true;
            bindable.PropertyChanged += (sender, e) => border.IsVisible |= e.PropertyName == nameof(SampleView.Content);
            var calendar = bindable.FindByName<Syncfusion.Maui.Calendar.SfCalendar>("dateSelection" + suffix);
            var prompt = bindable.FindByName<Label>("selectionLabel" + suffix);
            var label = bindable.FindByName<Label>("label" + suffix);
            calendar.SelectionChanged += (sender, e) => Show(calendar, prompt, label);

            var comboBox = bindable.FindByName<SfComboBox>("comboBox");
            comboBox.ItemsSource = Enum.GetNames<CalendarSelectionMode>();
            comboBox.SelectionChanged += (sender, e) =>
            {
                calendar.SelectionMode = Enum.Parse<CalendarSelectionMode>((string)comboBox.SelectedItem!);
                Show(calendar, prompt, label);
            };
            comboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Writes what the selection mode asks for, and the selection: a day, a count of days, a
        /// range (open while its end is not chosen) or a count of ranges.
        /// </summary>
        private static void Show(Syncfusion.Maui.Calendar.SfCalendar calendar, Label prompt, Label label)
        {
            switch (calendar.SelectionMode)
            {
                case CalendarSelectionMode.Single:
                    prompt.Text = "Select date";
                    label.Text = calendar.SelectedDate?.ToString("ddd, MMM d") ?? string.Empty;
                    break;
                case CalendarSelectionMode.Multiple:
                    prompt.Text = "Select dates";
                    label.Text = calendar.SelectedDates.Count == 0 ? string.Empty : calendar.SelectedDates.Count == 1 ? "1 date" : $"{calendar.SelectedDates.Count} dates";
                    break;
                case CalendarSelectionMode.Range:
                    prompt.Text = "Select range";
                    var range = calendar.SelectedDateRange;
                    label.Text = range == null ? string.Empty : $"{range.StartDate:MMM d} - {range.EndDate:MMM d}";
                    break;
                default:
                    prompt.Text = "Select ranges";
                    var count = calendar.SelectedRanges.Count;
                    label.Text = count == 0 ? string.Empty : count == 1 ? "1 range" : $"{count} ranges";
                    break;
            }
        }
    }
}
