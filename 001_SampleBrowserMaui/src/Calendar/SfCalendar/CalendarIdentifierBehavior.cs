using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;

namespace SampleBrowser.Maui.Calendar.SfCalendar
{
    /// <summary>
    /// Shows the calendar identifier sample's layout (the phone layout on Android and iOS, the desktop
    /// one elsewhere; framed on iOS and Mac, bordered elsewhere), and counts its calendar's dates in
    /// the calendar system whose radio button is checked, Gregorian at first.
    /// </summary>
    public class CalendarIdentifierBehavior : Behavior<SampleView>
    {
        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);

            // The markup attaches this behavior before it builds the content the behavior joins.
            if (bindable.Content != null)
            {
                Join(bindable);
                return;
            }

            void OnContentSet(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                if (e.PropertyName == nameof(bindable.Content))
                {
                    bindable.PropertyChanged -= OnContentSet;
                    Join(bindable);
                }
            }

            bindable.PropertyChanged += OnContentSet;
        }

        private static void Join(SampleView bindable)
        {
#if ANDROID || IOS
            var layout = "mobile";
#else
            var layout = "desktop";
#endif
#if IOS || MACCATALYST
            var (card, suffix) = ("Frame", string.Empty);
#else
            var (card, suffix) = ("Border", "1");
#endif
            bindable.FindByName<View>(layout + "Calendar").IsVisible = true;
            bindable.FindByName<Border>(layout + card).IsVisible = true;
            var calendar = bindable.FindByName<Syncfusion.Maui.Calendar.SfCalendar>(layout + "Identifier" + suffix);
            var options = layout == "mobile" ? "mobileOption" + card : "desktopOption";
            if (layout == "mobile")
            {
                bindable.FindByName<Border>(options).IsVisible = true;
            }

            var buttons = bindable.FindByName<Layout>(options + "View").Children.OfType<SfRadioButton>().ToList();
            foreach (var button in buttons)
            {
                button.StateChanged += (sender, e) =>
                {
                    if (e.IsChecked)
                    {
                        calendar.Identifier = Enum.Parse<Syncfusion.Maui.Calendar.CalendarIdentifier>(button.Text.Replace(" ", string.Empty));
                    }
                };
            }

            buttons[0].IsChecked = true;
        }
    }
}
