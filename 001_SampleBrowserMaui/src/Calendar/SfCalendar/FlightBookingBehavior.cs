using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Calendar;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Popup;

namespace SampleBrowser.Maui.Calendar.SfCalendar
{
    /// <summary>
    /// Runs the flight booking form: a tap on a date field opens its calendar, whose OK button puts
    /// the selected date in the field (no date before today can be selected); the round-trip button
    /// adds the return date field and the one-way button takes it away; the search button checks
    /// that the dates are chosen and that the return is not before the departure, marks the fields
    /// in error when they are not, and otherwise says in a popup which flights are searched.
    /// </summary>
    public class FlightBookingBehavior : Behavior<SampleView>
    {
        private readonly SfPopup popup = new SfPopup();
        private SfTextInputLayout? departureLayout;
        private SfTextInputLayout? returnLayout;
        private DateTime? departureDate;
        private DateTime? returnDate;

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            base.OnAttachedTo(bindable);
            this.departureLayout = bindable.FindByName<SfTextInputLayout>("textInputLayout");
            JoinDateField(this.departureLayout, bindable.FindByName<Label>("fromLabel"), bindable.FindByName<Syncfusion.Maui.Calendar.SfCalendar>("calendar"), date => this.departureDate = date);

            var returnStackLayout = bindable.FindByName<StackLayout>("returnStackLayout");
            bindable.FindByName<SfRadioButton>("roundTrip").StateChanged += (sender, e) =>
            {
                returnStackLayout.Clear();
                this.returnLayout = null;
                this.returnDate = null;
                if (e.IsChecked)
                {
                    this.AddReturnDateField(returnStackLayout);
                }
            };
            bindable.FindByName<SfRadioButton>("singleTrip").IsChecked = true;
            bindable.FindByName<Button>("searchButton").Clicked += this.OnSearchClicked;
            ((Layout)bindable.Content).Add(this.popup);
        }

        /// <summary>
        /// Makes a date field open its calendar on a tap, and take the calendar's date on OK.
        /// </summary>
        private static void JoinDateField(SfTextInputLayout layout, Label label, Syncfusion.Maui.Calendar.SfCalendar calendar, Action<DateTime?> chosen)
        {
            calendar.MinimumDate = DateTime.Today;
            layout.GestureRecognizers.OfType<TapGestureRecognizer>().First().Tapped += (sender, e) => calendar.IsVisible = !calendar.IsVisible;
            calendar.ActionButtonCanceled += (sender, e) => calendar.IsVisible = false;
            calendar.ActionButtonClicked += (sender, e) =>
            {
                chosen(calendar.SelectedDate);
                label.Text = calendar.SelectedDate?.ToString("dd MMM yyyy") ?? string.Empty;
                layout.HasError = false;
                calendar.IsVisible = false;
            };
        }

        private void AddReturnDateField(StackLayout returnStackLayout)
        {
            var label = new Label { WidthRequest = 90, HorizontalOptions = LayoutOptions.Start, VerticalTextAlignment = TextAlignment.Center, Margin = new Thickness(10, 0, 0, 0) };
            this.returnLayout = new SfTextInputLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                WidthRequest = 150,
                HeightRequest = 45,
                Margin = new Thickness(0, 10, 0, 0),
                ShowHint = false,
                ContainerType = ContainerType.Filled,
                ReserveSpaceForAssistiveLabels = false,
                ContainerBackground = Brush.Transparent,
                Content = label,
            };
            this.returnLayout.GestureRecognizers.Add(new TapGestureRecognizer());
            var calendar = new Syncfusion.Maui.Calendar.SfCalendar
            {
                Background = Brush.Transparent,
                IsVisible = false,
                FooterView = new CalendarFooterView { ShowActionButtons = true, ShowTodayButton = true },
            };
            JoinDateField(this.returnLayout, label, calendar, date => this.returnDate = date);
            returnStackLayout.Add(new Label { Text = "Return Date:", VerticalOptions = LayoutOptions.Center, TextColor = Colors.Gray });
            returnStackLayout.Add(this.returnLayout);
            returnStackLayout.Add(calendar);
        }

        private void OnSearchClicked(object? sender, EventArgs e)
        {
            var valid = Check(this.departureLayout!, this.departureDate != null, "Select the departure date");
            if (this.returnLayout != null)
            {
                valid &= Check(this.returnLayout, this.returnDate != null, "Select the return date")
                    && Check(this.returnLayout, this.departureDate == null || this.returnDate >= this.departureDate, "The return is before the departure");
            }

            if (valid)
            {
                var message = $"Searching flights from Cleveland(CLE) to Chicago(CHI) on {this.departureDate:dd MMM yyyy}"
                    + (this.returnLayout != null ? $", returning on {this.returnDate:dd MMM yyyy}" : string.Empty);
                this.popup.ContentTemplate = new DataTemplate(() => new Label { Text = message, Margin = new Thickness(10) });
                this.popup.Show();
            }
        }

        private static bool Check(SfTextInputLayout layout, bool valid, string error)
        {
            layout.HasError = !valid;
            layout.ErrorText = valid ? null : error;
            return valid;
        }
    }
}
