/*
 * Opens the input, calendar, picker and text-input samples through the host platform and drives
 * them as a user would. It sets entry text and sends Completed, sends keys and taps, clicks
 * buttons and picks options, then checks the values and texts the samples show. Open returns the
 * sample view. The helpers at the end find calendar cells, the title and footer buttons, and move
 * the calendar month by month before tapping a day. Calendar tests set the display date first so
 * taps land in the intended month, and dates that the sample restricts are taken relative to
 * today.
 */
using System.Globalization;
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Host;
using SampleBrowser.Maui.Inputs.Samples.NumericUpDown.NumericUpDownGettingStarted.Model;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Calendar;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.Picker;
using Syncfusion.Maui.Popup;
using Xunit;
using SfCalendar = Syncfusion.Maui.Calendar.SfCalendar;

namespace SampleBrowser.Maui.Tests
{
    public class InputTests
    {
        /// <summary>
        /// Each row names the control category, the sample, and an element name. Every element from
        /// that one up to the root must be visible; a null name checks only the page text.
        /// </summary>
        [Theory]
        [InlineData("Calendar", "AppearanceCustomization", "iOSCircleCalendar")]
        [InlineData("Calendar", "CalendarIdentifier", "desktopIdentifier1")]
        [InlineData("Calendar", "DateSelection", "dateSelection1")]
        [InlineData("Calendar", "FlightBooking", "border")]
        [InlineData("Calendar", "GettingStarted", "Calendar")]
        [InlineData("Inputs", "ComboBoxMultiSelectionDesktop", "comboBox")]
        [InlineData("Inputs", "NumericEntryGettingStartedDesktop", null)]
        [InlineData("Inputs", "NumericEntryGettingStartedMobile", null)]
        [InlineData("Inputs", "NumericUpDownGettingStartedDesktop", "listView")]
        [InlineData("Inputs", "NumericUpDownGettingStartedMobile", "listView")]
        [InlineData("Inputs", "ReadOnlyDesktop", "rating")]
        [InlineData("Inputs", "ReadOnlyMobile", "rating")]
        [InlineData("Picker", "SfDatePicker.GettingStarted", "DatePicker1")]
        [InlineData("Picker", "SfDateTimePicker.GettingStarted", "DateTimePicker1")]
        [InlineData("Picker", "SfTimePicker.GettingStarted", "TimePicker1")]
        public void EachSampleOpensWithItsControlShown(string control, string sample, string? shown)
        {
            var view = Open(control, sample);

            if (shown != null)
            {
                // FindByName returns object, so the element is first checked to be a
                // VisualElement.
                var element = Assert.IsAssignableFrom<VisualElement>(view.FindByName(shown));
                // Ancestors yields the element itself first, so the named element is checked along
                // with its parents.
                Assert.All(Ancestors(element).OfType<VisualElement>(), ancestor => Assert.True(ancestor.IsVisible));
            }

            // A dotted sample name such as "SfDatePicker.GettingStarted" is matched by its first
            // part only, "SfDatePicker", in the rendered text of the page that holds the view.
            Assert.Contains(sample.Split('.')[0], PageText.Render(view.Parent));
        }

        [Fact]
        public void TheMultipleSelectionComboBoxFiltersByTypedTextAndNamesTheToppingsSelected()
        {
            var view = Open("Inputs", "ComboBoxMultiSelection");
            var comboBox = view.GetVisualTreeDescendants().OfType<SfComboBox>().Single();
            // The last label in the tree is the selection summary.
            var label = view.GetVisualTreeDescendants().OfType<Label>().Last();
            Assert.Equal("No topping selected", label.Text);

            // "o" matches Olive and Onion but not Pepperoni, so the filter matches the start of an
            // item and ignores case.
            comboBox.Text = "o";
            Assert.Equal(new[] { "Olive", "Onion" }, comboBox.FilteredItems);
            // FilteredItems[1] is Onion.
            comboBox.SelectedItems.Add(comboBox.FilteredItems[1]);
            comboBox.Text = "P";
            // Only one topping starts with "P", so Single picks Pepperoni.
            comboBox.SelectedItems.Add(comboBox.FilteredItems.Single());
            // The summary lists the toppings in the order they were selected.
            Assert.Equal("Selected: Onion, Pepperoni", label.Text);

            // Removing the last item falls back to the no-selection text.
            comboBox.SelectedItems.Remove("Onion");
            Assert.Equal("Selected: Pepperoni", label.Text);
            comboBox.SelectedItems.Clear();
            Assert.Equal("No topping selected", label.Text);
        }

        [Fact]
        public void AFahrenheitTemperatureTypedIsShownInCelsiusKelvinAndRankine()
        {
            var entries = Open("Inputs", "NumericEntryGettingStartedDesktop").GetVisualTreeDescendants().OfType<SfNumericEntry>().ToList();
            // The four entries show one temperature in four scales. 32°F is 0°C, 273.15 K and
            // 491.67°R.
            Assert.Equal(new[] { "32.00°F", "0.00°C", "273.15K", "491.67°R" }, entries.Select(entry => entry.Text));

            // Typing 212°F gives 100°C, 373.15 K and 671.67°R. The three converted entries are
            // neither enabled nor editable.
            Type(entries[0], "212");
            Assert.Equal(new[] { "212.00°F", "100.00°C", "373.15K", "671.67°R" }, entries.Select(entry => entry.Text));
            Assert.All(entries.Skip(1), entry => Assert.False(entry.IsEnabled || entry.IsEditable));
        }

        [Fact]
        public void ATemperatureIsKeptWithinTheLimitsTheOptionsSetAndIsEmptyOnlyWhileNullIsAllowed()
        {
            var view = Open("Inputs", "NumericEntryGettingStartedDesktop");
            var entries = view.GetVisualTreeDescendants().OfType<SfNumericEntry>().ToList();
            var fahrenheit = entries[0];

            // -500°F lies below absolute zero and is clamped to -459.67°F, which is 0 K.
            Type(fahrenheit, "-500");
            Assert.Equal("-459.67°F", fahrenheit.Text);
            Assert.Equal("0.00K", entries[2].Text);

            // The option entries are used by position: index 1 takes the minimum and index 2 the
            // maximum.
            var limits = view.OptionView.GetVisualTreeDescendants().OfType<Entry>().ToList();
            limits[2].Text = "100";
            // With a maximum of 100, a typed 150 is clamped to 100.00°F.
            Type(fahrenheit, "150");
            Assert.Equal("100.00°F", fahrenheit.Text);
            limits[1].Text = "50";
            // With a minimum of 50, a typed 20 becomes 50°F, which is (50 - 32) × 5 / 9 = 10°C.
            Type(fahrenheit, "20");
            Assert.Equal("50.00°F", fahrenheit.Text);
            Assert.Equal("10.00°C", entries[1].Text);

            // While null is allowed, empty text gives a null value and clears every entry.
            Type(fahrenheit, string.Empty);
            Assert.Null(fahrenheit.Value);
            Assert.All(entries, entry => Assert.Equal(string.Empty, entry.Text));

            // Tapping the only check box disallows null. The value jumps to the minimum of 50, and
            // empty text typed after that leaves 50 in place.
            view.OptionView.GetVisualTreeDescendants().OfType<SfCheckBox>().Single().SendTap(Point.Zero);
            Assert.Equal(50, fahrenheit.Value);
            Type(fahrenheit, string.Empty);
            Assert.Equal("50.00°F", fahrenheit.Text);
            Assert.Equal("10.00°C", entries[1].Text);
        }

        [Theory]
        [InlineData("NumericUpDownGettingStartedDesktop")]
        [InlineData("NumericUpDownGettingStartedMobile")]
        public void SteppingAQuantityUpdatesItsSubTotalAndTheOptionsPlaceEveryEntrysButtons(string sample)
        {
            var view = Open("Inputs", sample);
            var entries = view.GetVisualTreeDescendants().OfType<SfNumericEntry>().ToList();
            // The entry's binding context is the product whose Count and Price the test reads.
            var product = (ProductInfo)entries[0].BindingContext;
            Assert.Equal(3, entries.Count);

            // Two Up keys must bring the first quantity to 3, both in the model and in the text.
            entries[0].SendKeyDown(KeyboardKey.Up);
            entries[0].SendKeyDown(KeyboardKey.Up);
            Assert.Equal(3, product.Count);
            Assert.Equal("3", entries[0].Text);
            // The subtotal label can sit in the entry's row or higher up in its item, so labels
            // from both levels are searched. The expected text is "$ " followed by price × 3 with
            // two decimals.
            var subTotal = ((Layout)entries[0].Parent.Parent).GetVisualTreeDescendants().OfType<Label>().Concat(ItemLabels(entries[0])).Select(label => label.Text);
            Assert.Contains($"$ {product.Price * 3:F2}", subTotal);

            // The quantity is stepped only: typed text is put back.
            Type(entries[0], "9");
            Assert.Equal(3, product.Count);
            Assert.Equal("3", entries[0].Text);

            // The three option boxes set placement, alignment and order. The chosen indices map to
            // InlineVertical, Both and DownThenUp.
            var options = view.OptionView.GetVisualTreeDescendants().OfType<SfComboBox>().ToList();
            options[0].SelectedIndex = 1;
            options[1].SelectedIndex = 2;
            options[2].SelectedIndex = 1;
            // Every entry takes the options, not only the one stepped.
            Assert.All(entries, entry => Assert.Equal(
                (NumericEntryUpDownPlacementMode.InlineVertical, NumericEntryUpDownButtonAlignment.Both, NumericEntryUpDownOrder.DownThenUp),
                (entry.UpDownPlacementMode, entry.UpDownButtonAlignment, entry.UpDownOrder)));
        }

        [Theory]
        [InlineData("ReadOnlyDesktop")]
        [InlineData("ReadOnlyMobile")]
        public void TheReadOnlyRatingShowsItsValueOutOfItsItemsAndKeepsItUnderATap(string sample)
        {
            var view = Open("Inputs", sample);
            var rating = view.FindByName<SfRating>("rating");
            // The summary is the only label built from formatted spans. Its span texts joined
            // together read value / item count - word.
            var summary = view.GetVisualTreeDescendants().OfType<Label>().Single(label => label.FormattedText != null);
            Assert.Equal("3.5 / 5 - Good", string.Concat(summary.FormattedText.Spans.Select(span => span.Text)));

            // A tap near the first item must leave the value at 3.5.
            rating.SendTap(new Point(10, 10));

            Assert.Equal(3.5, rating.Value);
        }

        [Fact]
        public void TheSignUpFormShowsTheErrorOfEachEmptyOrWrongFieldAndWelcomesGoodInput()
        {
            var view = Open("TextInputLayout", "SignUpPage");
            var layouts = view.GetVisualTreeDescendants().OfType<SfTextInputLayout>().ToList();
            var signUp = view.GetVisualTreeDescendants().OfType<Button>().Single();
            // The last label in the tree is the result message.
            var result = view.GetVisualTreeDescendants().OfType<Label>().Last();

            // Submitting the empty form gives errors on the first three fields. The confirmation
            // field shows no error while it is empty.
            Click(signUp);
            Assert.Equal(new string?[] { "Enter your name", "Enter your email", "Enter a password", null }, Errors(layouts));

            // The name " Jane " passes with its spaces. "jane@" is not a valid email, "secret" has
            // only 6 characters, and "secrets" does not match the password.
            Fill(layouts, " Jane ", "jane@", "secret", "secrets");
            Click(signUp);
            Assert.Equal(new string?[] { null, "Enter a valid email", "The password needs at least 8 characters", "The passwords do not match" }, Errors(layouts));
            // While any field has an error, the result stays empty.
            Assert.Equal(string.Empty, result.Text);

            Fill(layouts, "Jane", "jane@example.com", "secret123", "secret123");
            Click(signUp);
            Assert.All(layouts, layout => Assert.False(layout.HasError));
            // With good input the welcome message uses the name as typed.
            Assert.Equal("Welcome, Jane! Your account is created.", result.Text);
        }

        [Theory]
        [InlineData("SfDatePicker.GettingStarted")]
        [InlineData("SfDateTimePicker.GettingStarted")]
        [InlineData("SfTimePicker.GettingStarted")]
        public void ThePickerSwitchesShowTheHeadersAndFooterLoopTheColumnsAndClearTheSelection(string sample)
        {
            var view = Open("Picker", sample);
            var pickers = view.GetVisualTreeDescendants().OfType<PickerBase>().ToList();
            // Each picker sample shows two pickers.
            Assert.Equal(2, pickers.Count);
            // The defaults are a 50-high header, a 40-high column header, no footer and no
            // looping.
            Assert.All(pickers, picker => Assert.Equal((50d, 40d, 0d, false), (picker.HeaderView.Height, picker.ColumnHeaderView.Height, picker.FooterView.Height, picker.EnableLooping)));

            // One tap on each switch hides both headers, shows the footer, turns looping on and
            // clears the selection.
            foreach (var name in new[] { "showHeaderSwitch", "showColumnHeaderSwitch", "showFooterSwitch", "enableLoopingSwitch", "clearSelectionSwitch" })
            {
                view.FindByName<SfSwitch>(name).SendTap(Point.Zero);
            }

            // Index 3 selects FadeAndShrink.
            view.FindByName<SfComboBox>("textDisplayComboBox").SelectedIndex = 3;
            Assert.All(pickers, picker => Assert.Equal((0d, 0d, 40d, true, PickerTextDisplayMode.FadeAndShrink), (picker.HeaderView.Height, picker.ColumnHeaderView.Height, picker.FooterView.Height, picker.EnableLooping, picker.TextDisplayMode)));
            // Selection reads the selected value from the property that matches the picker type.
            Assert.All(pickers, picker => Assert.Null(Selection(picker)));

            // Turning the clear switch off again gives every picker a selection back.
            view.FindByName<SfSwitch>("clearSelectionSwitch").SendTap(Point.Zero);
            Assert.All(pickers, picker => Assert.NotNull(Selection(picker)));
        }

        [Fact]
        public void ThePickersTakeTheFormatsChosen()
        {
            var date = Open("Picker", "SfDatePicker.GettingStarted");
            // The format is picked by its enum name as the item text.
            date.FindByName<SfComboBox>("formatComboBox").SelectedItem = "MM_dd_yyyy";
            Assert.All(date.GetVisualTreeDescendants().OfType<Syncfusion.Maui.Picker.SfDatePicker>(), picker => Assert.Equal(DatePickerFormat.MM_dd_yyyy, picker.Format));

            var dateTime = Open("Picker", "SfDateTimePicker.GettingStarted");
            // Index 4 gives the yyyy_MM_dd date format and index 3 the hh_mm_tt time format.
            dateTime.FindByName<SfComboBox>("dateFormatComboBox").SelectedIndex = 4;
            dateTime.FindByName<SfComboBox>("timeFormatComboBox").SelectedIndex = 3;
            Assert.All(dateTime.GetVisualTreeDescendants().OfType<Syncfusion.Maui.Picker.SfDateTimePicker>(), picker => Assert.Equal((DatePickerFormat.yyyy_MM_dd, PickerTimeFormat.hh_mm_tt), (picker.DateFormat, picker.TimeFormat)));

            var time = Open("Picker", "SfTimePicker.GettingStarted");
            // Index 2 gives HH_mm_ss.
            time.FindByName<SfComboBox>("formatComboBox").SelectedIndex = 2;
            Assert.All(time.GetVisualTreeDescendants().OfType<Syncfusion.Maui.Picker.SfTimePicker>(), picker => Assert.Equal(PickerTimeFormat.HH_mm_ss, picker.Format));
        }

        [Fact]
        public void ATimePickedIsKeptWithinTheMinimumAndMaximumTimesTheOptionsSet()
        {
            var view = Open("Picker", "SfTimePicker.GettingStarted");
            var picker = view.FindByName<Syncfusion.Maui.Picker.SfTimePicker>("TimePicker1");

            // The sample's limits are 9:00 and 18:00. A time of 20:00 is clamped down to 18:00,
            // and 8:15 up to 9:00.
            picker.SelectedTime = new TimeSpan(20, 0, 0);
            Assert.Equal(new TimeSpan(18, 0, 0), picker.SelectedTime);
            picker.SelectedTime = new TimeSpan(8, 15, 0);
            Assert.Equal(new TimeSpan(9, 0, 0), picker.SelectedTime);

            // Raising the minimum to 10:30, above the selected 9:00, pulls the selection up to
            // 10:30.
            view.FindByName<TimePicker>("minimumTime").Time = new TimeSpan(10, 30, 0);
            Assert.Equal(new TimeSpan(10, 30, 0), picker.SelectedTime);
            picker.SelectedTime = new TimeSpan(16, 0, 0);
            // Lowering the maximum to 12:00, below the selected 16:00, pulls the selection down to
            // 12:00, and the minimum is kept.
            view.FindByName<TimePicker>("maximumTime").Time = new TimeSpan(12, 0, 0);
            Assert.Equal((new TimeSpan(10, 30, 0), new TimeSpan(12, 0, 0), new TimeSpan(12, 0, 0)), (picker.MinimumTime, picker.MaximumTime, picker.SelectedTime));
        }

        [Fact]
        public void TheFlightBookingFormSaysWhatIsMissingOrWrongAndSearchesGoodDates()
        {
            var view = Open("Calendar", "FlightBooking");
            var departure = view.FindByName<SfTextInputLayout>("textInputLayout");
            var calendar = view.FindByName<SfCalendar>("calendar");
            var search = view.FindByName<Button>("searchButton");
            // The departure date is three days after today.
            var going = DateTime.Today.AddDays(3);

            // Searching with no departure date marks the departure field with an error.
            Click(search);
            Assert.Equal((true, "Select the departure date"), (departure.HasError, departure.ErrorText));

            // No day before today can be taken.
            HostPlatform.Tap(departure);
            Assert.True(calendar.IsVisible);
            // Yesterday is refused, so nothing is selected.
            TapDay(calendar, DateTime.Today.AddDays(-1));
            Assert.Null(calendar.SelectedDate);
            TapDay(calendar, going);
            // OK writes the date into the label as "dd MMM yyyy", hides the calendar and clears
            // the departure error.
            Click(Button(calendar, "OK"));
            Assert.Equal(going.ToString("dd MMM yyyy"), view.FindByName<Label>("fromLabel").Text);
            Assert.False(calendar.IsVisible);
            Assert.False(departure.HasError);

            // Round trip adds a return field and its calendar to the return stack.
            view.FindByName<SfRadioButton>("roundTrip").SendTap(Point.Zero);
            var returnStack = view.FindByName<StackLayout>("returnStackLayout");
            var back = returnStack.Children.OfType<SfTextInputLayout>().Single();
            var returnCalendar = returnStack.Children.OfType<SfCalendar>().Single();
            Click(search);
            Assert.Equal((true, "Select the return date"), (back.HasError, back.ErrorText));

            // A return date of tomorrow comes before the departure three days out, so the search
            // reports an error.
            ChooseDate(back, returnCalendar, DateTime.Today.AddDays(1));
            Click(search);
            Assert.Equal((true, "The return is before the departure"), (back.HasError, back.ErrorText));

            // A return four days after departure passes the checks, and the popup names both
            // dates.
            ChooseDate(back, returnCalendar, going.AddDays(4));
            Click(search);
            Assert.False(back.HasError || departure.HasError);
            var popup = view.GetVisualTreeDescendants().OfType<SfPopup>().Single();
            Assert.True(popup.IsOpen);
            Assert.Equal($"Searching flights from Cleveland(CLE) to Chicago(CHI) on {going:dd MMM yyyy}, returning on {going.AddDays(4):dd MMM yyyy}", ((Label)popup.Content!).Text);

            // Back to one way: the return field goes, and the departure alone is searched.
            view.FindByName<SfRadioButton>("singleTrip").SendTap(Point.Zero);
            // The return stack is emptied when one way is chosen.
            Assert.Empty(returnStack.Children);
            // The popup is closed before the next search, and the text is then checked for the
            // one-way form.
            popup.IsOpen = false;
            Click(search);
            Assert.Equal($"Searching flights from Cleveland(CLE) to Chicago(CHI) on {going:dd MMM yyyy}", ((Label)popup.Content!).Text);
        }

        [Fact]
        public void ACancelledCalendarLeavesTheDateFieldAsItWas()
        {
            var view = Open("Calendar", "FlightBooking");
            var departure = view.FindByName<SfTextInputLayout>("textInputLayout");
            var calendar = view.FindByName<SfCalendar>("calendar");

            HostPlatform.Tap(departure);
            TapDay(calendar, DateTime.Today.AddDays(2));
            // Cancel hides the calendar and leaves the date label empty, so a search still reports
            // an error.
            Click(Button(calendar, "Cancel"));

            Assert.False(calendar.IsVisible);
            Assert.True(string.IsNullOrEmpty(view.FindByName<Label>("fromLabel").Text));
            Click(view.FindByName<Button>("searchButton"));
            Assert.True(departure.HasError);
        }

        [Fact]
        public void TheDateSelectionCardWritesTheSelectionOfEachMode()
        {
            var view = Open("Calendar", "DateSelection");
            var calendar = view.FindByName<SfCalendar>("dateSelection1");
            var prompt = view.FindByName<Label>("selectionLabel1");
            var label = view.FindByName<Label>("label1");
            var first = new DateTime(2026, 3, 10);
            // The calendar shows the month of the chosen day, so its taps need no navigation.
            calendar.DisplayDate = first;

            TapDay(calendar, first);
            // Single mode writes the day as "ddd, MMM d".
            Assert.Equal(("Select date", "Tue, Mar 10"), (prompt.Text, label.Text));

            var modes = view.FindByName<SfComboBox>("comboBox");
            // Index 1 is multiple selection. Two different days give "2 dates", and tapping the
            // first day again unselects it, leaving "1 date".
            modes.SelectedIndex = 1;
            TapDay(calendar, first);
            TapDay(calendar, first.AddDays(2));
            Assert.Equal(("Select dates", "2 dates"), (prompt.Text, label.Text));
            TapDay(calendar, first);
            Assert.Equal("1 date", label.Text);

            // In range mode a first tap five days on opens a range with no end. A second tap one
            // day on comes earlier, so it becomes the start and the first tap becomes the end.
            modes.SelectedIndex = 2;
            TapDay(calendar, first.AddDays(5));
            Assert.Equal(("Select range", "Mar 15 - "), (prompt.Text, label.Text));
            TapDay(calendar, first.AddDays(1));
            Assert.Equal("Mar 11 - Mar 15", label.Text);

            // In multi-range mode, offsets 1 and 3 form one range and 20 and 25 form another,
            // giving "2 ranges".
            modes.SelectedIndex = 3;
            foreach (var day in new[] { 1, 3, 20, 25 })
            {
                TapDay(calendar, first.AddDays(day));
            }

            Assert.Equal(("Select ranges", "2 ranges"), (prompt.Text, label.Text));
        }

        /// <summary>
        /// Each row gives the direction, the day of the first and second tap, and the expected
        /// start and end days. A null end means the range is still open.
        /// </summary>
        [Theory]
        [InlineData(CalendarRangeSelectionDirection.Default, 14, 11, 11, 14)]
        [InlineData(CalendarRangeSelectionDirection.Forward, 14, 11, 11, null)]
        [InlineData(CalendarRangeSelectionDirection.Forward, 14, 18, 14, 18)]
        [InlineData(CalendarRangeSelectionDirection.Backward, 14, 18, 18, null)]
        [InlineData(CalendarRangeSelectionDirection.Backward, 14, 11, 11, 14)]
        public void ARangeGoesTheWayItsDirectionAllows(CalendarRangeSelectionDirection direction, int firstDay, int secondDay, int start, int? end)
        {
            var (view, calendar) = GettingStarted();
            view.FindByName<SfComboBox>("selectionComboBox").SelectedItem = "Range";
            view.FindByName<SfComboBox>("directionComboBox").SelectedItem = direction.ToString();

            // TapDay moves to the displayed month if needed before tapping.
            TapDay(calendar, new DateTime(2026, 5, firstDay));
            TapDay(calendar, new DateTime(2026, 5, secondDay));

            Assert.Equal(new DateTime(2026, 5, start), calendar.SelectedDateRange!.StartDate);
            Assert.Equal(end == null ? null : new DateTime(2026, 5, end.Value), calendar.SelectedDateRange.EndDate);
        }

        [Fact]
        public void AWholeRangeIsStretchedInBothDirectionsAndStartedAgainOtherwise()
        {
            var (view, calendar) = GettingStarted();
            view.FindByName<SfComboBox>("selectionComboBox").SelectedItem = "Range";
            Assert.True(view.FindByName<Grid>("selectionDirectionGrid").IsVisible);
            // With the default direction, 10 and 12 form a complete range. A third tap on 20 does
            // not extend it but starts a new range at 20 with no end.
            foreach (var day in new[] { 10, 12, 20 })
            {
                TapDay(calendar, new DateTime(2026, 5, day));
            }

            Assert.Equal((new DateTime(2026, 5, 20), (DateTime?)null), (calendar.SelectedDateRange!.StartDate, calendar.SelectedDateRange.EndDate));

            // With Both, the complete range 10 to 12 is stretched to 20, then back to 5.
            view.FindByName<SfComboBox>("directionComboBox").SelectedItem = "Both";
            foreach (var day in new[] { 10, 12, 20, 5 })
            {
                TapDay(calendar, new DateTime(2026, 5, day));
            }

            Assert.Equal((new DateTime(2026, 5, 5), (DateTime?)new DateTime(2026, 5, 20)), (calendar.SelectedDateRange!.StartDate, calendar.SelectedDateRange.EndDate));
            view.FindByName<SfComboBox>("selectionComboBox").SelectedItem = "Single";
            // Single selection hides the direction options.
            Assert.False(view.FindByName<Grid>("selectionDirectionGrid").IsVisible);
        }

        [Fact]
        public void TheGettingStartedOptionsBlackOutPastDaysHideAdjacentDaysAndSetTheFooterAndCorners()
        {
            var (view, calendar) = GettingStarted();
            calendar.DisplayDate = DateTime.Today;
            // Past days can be selected at first.
            TapDay(calendar, DateTime.Today.AddDays(-1));
            Assert.Equal(DateTime.Today.AddDays(-1), calendar.SelectedDate);

            // The switch blacks out past days, so a tap two days back leaves the earlier selection
            // in place.
            view.FindByName<SfSwitch>("enableDatesSwitch").SendTap(Point.Zero);
            TapDay(calendar, DateTime.Today.AddDays(-2));
            Assert.Equal(DateTime.Today.AddDays(-1), calendar.SelectedDate);

            // Days from the neighbouring months are shown until the trailing switch hides them.
            Assert.Contains(Days(calendar), day => day.IsTrailingOrLeadingDate);
            view.FindByName<SfSwitch>("trailingDatesSwitch").SendTap(Point.Zero);
            Assert.DoesNotContain(Days(calendar), day => day.IsTrailingOrLeadingDate);

            Assert.Equal(new[] { "Today", "Cancel", "OK" }, Footer(calendar));
            // Turning off the action buttons leaves only Today, and clicking it selects today.
            view.FindByName<SfSwitch>("showActionButtonsSwitch").SendTap(Point.Zero);
            Assert.Equal(new[] { "Today" }, Footer(calendar));
            Click(Button(calendar, "Today"));
            Assert.Equal(DateTime.Today, calendar.SelectedDate);

            // A slider value of 20 gives a uniform corner radius of 20.
            view.FindByName<Syncfusion.Maui.Sliders.SfSlider>("cornerRadiusSlider").Value = 20;
            Assert.Equal(new CornerRadius(20), calendar.CornerRadius);
        }

        [Fact]
        public void TheCalendarViewsGoUpByTheTitleAndDownByTheirCellsWhereViewNavigationIsAllowed()
        {
            var (view, calendar) = GettingStarted();
            calendar.DisplayDate = new DateTime(2026, 5, 14);
            // Year view shows twelve cells, one per month, with the year as its title.
            view.FindByName<SfComboBox>("comboBox").SelectedItem = "Year";
            Assert.Equal(12, Days(calendar).Count);
            Assert.Equal("2026", Title(calendar));

            // Tap matches the cell by its exact date, and in year view a month's cell carries its
            // first day. Tapping it goes down to month view.
            Tap(calendar, new DateTime(2026, 3, 1));
            Assert.Equal((CalendarView.Month, "March 2026"), (calendar.View, Title(calendar)));

            // The title button goes up a level each time: from month to year, then from year to
            // decade.
            Click(Button(calendar, "March 2026"));
            Click(Button(calendar, "2026"));
            Assert.Equal((CalendarView.Decade, "2020 - 2029"), (calendar.View, Title(calendar)));
            // The next button moves on by one decade.
            Click(Button(calendar, "›"));
            Assert.Equal("2030 - 2039", Title(calendar));

            // With view navigation off, neither a year cell nor the title leaves decade view.
            view.FindByName<SfSwitch>("allowViewNavigationSwitch").SendTap(Point.Zero);
            Tap(calendar, new DateTime(2031, 1, 1));
            Click(Button(calendar, "2030 - 2039"));
            Assert.Equal(CalendarView.Decade, calendar.View);
        }

        [Fact]
        public void ACalendarSystemCheckedCountsTheDaysOfItsOwnMonth()
        {
            var view = Open("Calendar", "CalendarIdentifier");
            var calendar = view.FindByName<SfCalendar>("desktopIdentifier1");
            // The option view's radio buttons choose the calendar system. The first is checked at
            // start, with a title in the current culture's "MMMM yyyy".
            var buttons = view.FindByName<Layout>("desktopOptionView").Children.OfType<SfRadioButton>().ToList();
            Assert.True(buttons[0].IsChecked);
            Assert.Equal(DateTime.Today.ToString("MMMM yyyy", CultureInfo.CurrentCulture), Title(calendar));

            // For each system, the identifier name equals the button text without spaces. The
            // in-month cells count the days of today's month in that system, the title holds that
            // system's year, and exactly one button stays checked.
            foreach (var (text, system) in new (string, System.Globalization.Calendar)[] { ("Hijri", new HijriCalendar()), ("Persian", new PersianCalendar()), ("Thai Buddhist", new ThaiBuddhistCalendar()) })
            {
                buttons.Single(button => button.Text == text).SendTap(Point.Zero);
                var today = DateTime.Today;
                Assert.Equal(text.Replace(" ", string.Empty), calendar.Identifier.ToString());
                Assert.Equal(system.GetDaysInMonth(system.GetYear(today), system.GetMonth(today)), Days(calendar).Count(day => !day.IsTrailingOrLeadingDate));
                Assert.Contains(system.GetYear(today).ToString(CultureInfo.InvariantCulture), Title(calendar));
                Assert.Equal(1, buttons.Count(button => button.IsChecked));
            }
        }

        [Fact]
        public void TheShapeChosenShapesTheDayCellsAndTheSelection()
        {
            var view = Open("Calendar", "AppearanceCustomization");
            var calendar = view.FindByName<SfCalendar>("iOSCircleCalendar");
            // Every day cell is a Border shaped as an ellipse, and today's cell shows today's day
            // number.
            Assert.All(Cells(calendar), cell => Assert.IsType<Microsoft.Maui.Controls.Shapes.Ellipse>(((Border)cell.Content).StrokeShape));
            Assert.Equal(DateTime.Today.Day.ToString(CultureInfo.CurrentCulture), ((Label)((Border)Cells(calendar).Single(cell => ((CalendarCellDetails)cell.BindingContext).Date == DateTime.Today).Content).Content).Text);

            // Choosing Rectangle changes both the selection shape and the shape of every cell.
            view.FindByName<SfComboBox>("comboBox").SelectedItem = "Rectangle";

            Assert.Equal(CalendarSelectionShape.Rectangle, calendar.SelectionShape);
            Assert.All(Cells(calendar), cell => Assert.IsType<Microsoft.Maui.Controls.Shapes.Rectangle>(((Border)cell.Content).StrokeShape));
        }

        /// <summary>
        /// Starts the host and opens a sample by category and name. The page must be a SamplePage,
        /// whose Sample is returned.
        /// </summary>
        private static SampleView Open(string control, string sample)
        {
            var window = HostPlatform.Start();
            return Assert.IsType<SamplePage>(HostPlatform.Open(window, control, sample)).Sample;
        }

        private static (SampleView View, SfCalendar Calendar) GettingStarted()
        {
            var view = Open("Calendar", "GettingStarted");
            var calendar = view.FindByName<SfCalendar>("Calendar");
            // The display month is fixed so the date-based tests always start on the same month.
            calendar.DisplayDate = new DateTime(2026, 5, 1);
            return (view, calendar);
        }

        /// <summary>
        /// Yields the element itself, then each parent, ending at the first null Parent.
        /// </summary>
        private static IEnumerable<Element> Ancestors(Element element)
        {
            for (var parent = element; parent != null; parent = parent.Parent)
            {
                yield return parent;
            }
        }

        /// <summary>
        /// Sets the text and then sends Completed, as a user finishing the entry would.
        /// </summary>
        private static void Type(Entry entry, string text)
        {
            entry.Text = text;
            entry.SendCompleted();
        }

        /// <summary>
        /// Labels three parents up from the entry, which is where the item's subtotal label can be
        /// found.
        /// </summary>
        private static IEnumerable<Label> ItemLabels(View entry) => ((Element)entry.Parent.Parent.Parent).GetVisualTreeDescendants().OfType<Label>();

        /// <summary>
        /// Raises Clicked through IButtonController without any pointer input.
        /// </summary>
        private static void Click(Button button) => ((IButtonController)button).SendClicked();

        /// <summary>
        /// Returns the first button with exactly this text in tree order, and throws if there is
        /// none.
        /// </summary>
        private static Button Button(View view, string text) => view.GetVisualTreeDescendants().OfType<Button>().First(button => button.Text == text);

        /// <summary>
        /// Texts are assigned by position, so a shorter list leaves the remaining fields as they
        /// were. Each layout's content must be an Entry.
        /// </summary>
        private static void Fill(List<SfTextInputLayout> layouts, params string[] texts)
        {
            for (var index = 0; index < texts.Length; index++)
            {
                ((Entry)layouts[index].Content!).Text = texts[index];
            }
        }

        /// <summary>
        /// Fields without an error give null, so any error text left on those fields is ignored.
        /// </summary>
        private static IEnumerable<string?> Errors(List<SfTextInputLayout> layouts) => layouts.Select(layout => layout.HasError ? layout.ErrorText : null);

        /// <summary>
        /// A picker that is neither a date nor a date-time picker is cast to a time picker, and any
        /// other PickerBase throws.
        /// </summary>
        private static object? Selection(PickerBase picker) => picker switch
        {
            Syncfusion.Maui.Picker.SfDatePicker date => date.SelectedDate,
            Syncfusion.Maui.Picker.SfDateTimePicker dateTime => dateTime.SelectedDate,
            _ => ((Syncfusion.Maui.Picker.SfTimePicker)picker).SelectedTime,
        };

        /// <summary>
        /// Cells are the content views whose binding context is a CalendarCellDetails.
        /// </summary>
        private static List<ContentView> Cells(SfCalendar calendar) => calendar.GetVisualTreeDescendants().OfType<ContentView>().Where(cell => cell.BindingContext is CalendarCellDetails).ToList();

        private static List<CalendarCellDetails> Days(SfCalendar calendar) => Cells(calendar).Select(cell => (CalendarCellDetails)cell.BindingContext).ToList();

        /// <summary>
        /// The calendar's first three buttons belong to the header, with the title second. Footer
        /// skips those three for the same reason.
        /// </summary>
        private static string Title(SfCalendar calendar) => calendar.GetVisualTreeDescendants().OfType<Button>().ElementAt(1).Text;

        private static IEnumerable<string> Footer(SfCalendar calendar) => calendar.GetVisualTreeDescendants().OfType<Button>().Skip(3).Select(button => button.Text);

        /// <summary>
        /// Tap does not navigate. It taps the first cell with that exact date, which may be a day
        /// from a neighbouring month.
        /// </summary>
        private static void Tap(SfCalendar calendar, DateTime date) => Cells(calendar).First(cell => ((CalendarCellDetails)cell.BindingContext).Date == date).SendTap(Point.Zero);

        /// <summary>
        /// Taps a day of its own month, going to that month with the header's buttons first.
        /// </summary>
        private static void TapDay(SfCalendar calendar, DateTime date)
        {
            // The loop ends once the date is an in-month cell. Each pass clicks previous or next
            // by comparing the date with DisplayDate, and after 24 moves the assertion fails the
            // test.
            for (var moves = 0; !Days(calendar).Any(day => day.Date == date && !day.IsTrailingOrLeadingDate); moves++)
            {
                Assert.True(moves < 24);
                Click(Button(calendar, date < calendar.DisplayDate ? "‹" : "›"));
            }

            // The in-month cell is tapped, not a copy of the same date from a neighbouring month.
            Cells(calendar).First(cell => cell.BindingContext is CalendarCellDetails day && day.Date == date && !day.IsTrailingOrLeadingDate).SendTap(Point.Zero);
        }

        /// <summary>
        /// Opens the field's calendar with a tap, picks the day and confirms with OK.
        /// </summary>
        private static void ChooseDate(SfTextInputLayout field, SfCalendar calendar, DateTime date)
        {
            HostPlatform.Tap(field);
            TapDay(calendar, date);
            Click(Button(calendar, "OK"));
        }
    }
}
