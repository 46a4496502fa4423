// Stand-in for Syncfusion.Maui.Calendar: the calendar. It shows a header (previous button, title,
// next button), the cells of its view (the days of the display date's month, counted in the
// calendar system its identifier names, or the months, years or decades above them) and a footer
// with the today and action buttons its footer view asks for. A tap that the host or a test
// delivers to a day's cell selects it as the selection mode and range direction say, unless the
// day lies before the minimum date, after the maximum date or is refused by the selectable day
// predicate; a tap on a cell of a higher view goes down to it where view navigation is allowed.
// Nothing is drawn.
using System.Collections.ObjectModel;
using System.Globalization;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.Calendar
{
    /// <summary>
    /// A calendar whose dates are selected by taps.
    /// </summary>
    public class SfCalendar : SfContentView
    {
        /// <summary>Identifies the <see cref="View"/> bindable property.</summary>
        public static readonly BindableProperty ViewProperty =
            BindableProperty.Create(nameof(View), typeof(CalendarView), typeof(SfCalendar), CalendarView.Month, propertyChanged: OnShownChanged);

        /// <summary>Identifies the <see cref="SelectionMode"/> bindable property.</summary>
        public static readonly BindableProperty SelectionModeProperty =
            BindableProperty.Create(nameof(SelectionMode), typeof(CalendarSelectionMode), typeof(SfCalendar), CalendarSelectionMode.Single);

        /// <summary>Identifies the <see cref="SelectedDate"/> bindable property.</summary>
        public static readonly BindableProperty SelectedDateProperty =
            BindableProperty.Create(nameof(SelectedDate), typeof(DateTime?), typeof(SfCalendar), null, BindingMode.TwoWay, propertyChanged: OnSelectionChanged);

        /// <summary>Identifies the <see cref="SelectedDates"/> bindable property.</summary>
        public static readonly BindableProperty SelectedDatesProperty =
            BindableProperty.Create(nameof(SelectedDates), typeof(ObservableCollection<DateTime>), typeof(SfCalendar), null, defaultValueCreator: bindable => new ObservableCollection<DateTime>());

        /// <summary>Identifies the <see cref="SelectedDateRange"/> bindable property.</summary>
        public static readonly BindableProperty SelectedDateRangeProperty =
            BindableProperty.Create(nameof(SelectedDateRange), typeof(CalendarDateRange), typeof(SfCalendar), null, BindingMode.TwoWay, propertyChanged: OnSelectionChanged);

        /// <summary>Identifies the <see cref="SelectedRanges"/> bindable property.</summary>
        public static readonly BindableProperty SelectedRangesProperty =
            BindableProperty.Create(nameof(SelectedRanges), typeof(ObservableCollection<CalendarDateRange>), typeof(SfCalendar), null, defaultValueCreator: bindable => new ObservableCollection<CalendarDateRange>());

        /// <summary>Identifies the <see cref="DisplayDate"/> bindable property.</summary>
        public static readonly BindableProperty DisplayDateProperty =
            BindableProperty.Create(nameof(DisplayDate), typeof(DateTime), typeof(SfCalendar), default(DateTime), propertyChanged: OnShownChanged, defaultValueCreator: bindable => DateTime.Today);

        /// <summary>Identifies the <see cref="MinimumDate"/> bindable property.</summary>
        public static readonly BindableProperty MinimumDateProperty =
            BindableProperty.Create(nameof(MinimumDate), typeof(DateTime), typeof(SfCalendar), DateTime.MinValue);

        /// <summary>Identifies the <see cref="MaximumDate"/> bindable property.</summary>
        public static readonly BindableProperty MaximumDateProperty =
            BindableProperty.Create(nameof(MaximumDate), typeof(DateTime), typeof(SfCalendar), DateTime.MaxValue);

        /// <summary>Identifies the <see cref="SelectableDayPredicate"/> bindable property.</summary>
        public static readonly BindableProperty SelectableDayPredicateProperty =
            BindableProperty.Create(nameof(SelectableDayPredicate), typeof(Func<DateTime, bool>), typeof(SfCalendar), null);

        /// <summary>Identifies the <see cref="RangeSelectionDirection"/> bindable property.</summary>
        public static readonly BindableProperty RangeSelectionDirectionProperty =
            BindableProperty.Create(nameof(RangeSelectionDirection), typeof(CalendarRangeSelectionDirection), typeof(SfCalendar), CalendarRangeSelectionDirection.Default);

        /// <summary>Identifies the <see cref="AllowViewNavigation"/> bindable property.</summary>
        public static readonly BindableProperty AllowViewNavigationProperty =
            BindableProperty.Create(nameof(AllowViewNavigation), typeof(bool), typeof(SfCalendar), true);

        /// <summary>Identifies the <see cref="NavigationDirection"/> bindable property.</summary>
        public static readonly BindableProperty NavigationDirectionProperty =
            BindableProperty.Create(nameof(NavigationDirection), typeof(CalendarNavigationDirection), typeof(SfCalendar), CalendarNavigationDirection.Horizontal);

        /// <summary>Identifies the <see cref="ShowTrailingAndLeadingDates"/> bindable property.</summary>
        public static readonly BindableProperty ShowTrailingAndLeadingDatesProperty =
            BindableProperty.Create(nameof(ShowTrailingAndLeadingDates), typeof(bool), typeof(SfCalendar), true, propertyChanged: OnShownChanged);

        /// <summary>Identifies the <see cref="NavigateToAdjacentMonth"/> bindable property.</summary>
        public static readonly BindableProperty NavigateToAdjacentMonthProperty =
            BindableProperty.Create(nameof(NavigateToAdjacentMonth), typeof(bool), typeof(SfCalendar), true);

        /// <summary>Identifies the <see cref="EnableSwipeSelection"/> bindable property.</summary>
        public static readonly BindableProperty EnableSwipeSelectionProperty =
            BindableProperty.Create(nameof(EnableSwipeSelection), typeof(bool), typeof(SfCalendar), false);

        /// <summary>Identifies the <see cref="SelectionShape"/> bindable property.</summary>
        public static readonly BindableProperty SelectionShapeProperty =
            BindableProperty.Create(nameof(SelectionShape), typeof(CalendarSelectionShape), typeof(SfCalendar), CalendarSelectionShape.Circle);

        /// <summary>Identifies the <see cref="Identifier"/> bindable property.</summary>
        public static readonly BindableProperty IdentifierProperty =
            BindableProperty.Create(nameof(Identifier), typeof(CalendarIdentifier), typeof(SfCalendar), CalendarIdentifier.Gregorian, propertyChanged: OnShownChanged);

        /// <summary>Identifies the <see cref="CornerRadius"/> bindable property.</summary>
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(SfCalendar), default(CornerRadius));

        /// <summary>Identifies the <see cref="MonthView"/> bindable property.</summary>
        public static readonly BindableProperty MonthViewProperty =
            BindableProperty.Create(nameof(MonthView), typeof(CalendarMonthView), typeof(SfCalendar), null, propertyChanged: OnPartChanged, defaultValueCreator: bindable => ((SfCalendar)bindable).Watch(new CalendarMonthView()));

        /// <summary>Identifies the <see cref="HeaderView"/> bindable property.</summary>
        public static readonly BindableProperty HeaderViewProperty =
            BindableProperty.Create(nameof(HeaderView), typeof(CalendarHeaderView), typeof(SfCalendar), null, defaultValueCreator: bindable => new CalendarHeaderView());

        /// <summary>Identifies the <see cref="FooterView"/> bindable property.</summary>
        public static readonly BindableProperty FooterViewProperty =
            BindableProperty.Create(nameof(FooterView), typeof(CalendarFooterView), typeof(SfCalendar), null, propertyChanged: OnPartChanged, defaultValueCreator: bindable => ((SfCalendar)bindable).Watch(new CalendarFooterView()));

        /// <summary>
        /// Initializes a new instance of the <see cref="SfCalendar"/> class.
        /// </summary>
        public SfCalendar()
        {
            this.Build();
        }

        /// <summary>
        /// Occurs when the selection changes.
        /// </summary>
        public event EventHandler<CalendarSelectionChangedEventArgs>? SelectionChanged;

        /// <summary>
        /// Occurs when the footer's OK button is clicked.
        /// </summary>
        public event EventHandler? ActionButtonClicked;

        /// <summary>
        /// Occurs when the footer's Cancel button is clicked.
        /// </summary>
        public event EventHandler? ActionButtonCanceled;

        /// <summary>Gets or sets what the calendar shows at once.</summary>
        public CalendarView View
        {
            get => (CalendarView)this.GetValue(ViewProperty);
            set => this.SetValue(ViewProperty, value);
        }

        /// <summary>Gets or sets how dates are selected.</summary>
        public CalendarSelectionMode SelectionMode
        {
            get => (CalendarSelectionMode)this.GetValue(SelectionModeProperty);
            set => this.SetValue(SelectionModeProperty, value);
        }

        /// <summary>Gets or sets the date selected in single selection.</summary>
        public DateTime? SelectedDate
        {
            get => (DateTime?)this.GetValue(SelectedDateProperty);
            set => this.SetValue(SelectedDateProperty, value);
        }

        /// <summary>Gets or sets the dates selected in multiple selection.</summary>
        public ObservableCollection<DateTime> SelectedDates
        {
            get => (ObservableCollection<DateTime>)this.GetValue(SelectedDatesProperty);
            set => this.SetValue(SelectedDatesProperty, value);
        }

        /// <summary>Gets or sets the range selected in range selection.</summary>
        public CalendarDateRange? SelectedDateRange
        {
            get => (CalendarDateRange?)this.GetValue(SelectedDateRangeProperty);
            set => this.SetValue(SelectedDateRangeProperty, value);
        }

        /// <summary>Gets or sets the ranges selected in multiple range selection.</summary>
        public ObservableCollection<CalendarDateRange> SelectedRanges
        {
            get => (ObservableCollection<CalendarDateRange>)this.GetValue(SelectedRangesProperty);
            set => this.SetValue(SelectedRangesProperty, value);
        }

        /// <summary>Gets or sets a date of the month, year, decade or century shown.</summary>
        public DateTime DisplayDate
        {
            get => (DateTime)this.GetValue(DisplayDateProperty);
            set => this.SetValue(DisplayDateProperty, value);
        }

        /// <summary>Gets or sets the first date that can be selected.</summary>
        public DateTime MinimumDate
        {
            get => (DateTime)this.GetValue(MinimumDateProperty);
            set => this.SetValue(MinimumDateProperty, value);
        }

        /// <summary>Gets or sets the last date that can be selected.</summary>
        public DateTime MaximumDate
        {
            get => (DateTime)this.GetValue(MaximumDateProperty);
            set => this.SetValue(MaximumDateProperty, value);
        }

        /// <summary>Gets or sets the test a date must pass to be selected; dates it refuses are blacked out.</summary>
        public Func<DateTime, bool>? SelectableDayPredicate
        {
            get => (Func<DateTime, bool>?)this.GetValue(SelectableDayPredicateProperty);
            set => this.SetValue(SelectableDayPredicateProperty, value);
        }

        /// <summary>Gets or sets which way a range goes from its first date.</summary>
        public CalendarRangeSelectionDirection RangeSelectionDirection
        {
            get => (CalendarRangeSelectionDirection)this.GetValue(RangeSelectionDirectionProperty);
            set => this.SetValue(RangeSelectionDirectionProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the title and higher views' cells move between views.</summary>
        public bool AllowViewNavigation
        {
            get => (bool)this.GetValue(AllowViewNavigationProperty);
            set => this.SetValue(AllowViewNavigationProperty, value);
        }

        /// <summary>Gets or sets which way the calendar moves to the next month.</summary>
        public CalendarNavigationDirection NavigationDirection
        {
            get => (CalendarNavigationDirection)this.GetValue(NavigationDirectionProperty);
            set => this.SetValue(NavigationDirectionProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether the days of the months before and after show.</summary>
        public bool ShowTrailingAndLeadingDates
        {
            get => (bool)this.GetValue(ShowTrailingAndLeadingDatesProperty);
            set => this.SetValue(ShowTrailingAndLeadingDatesProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether selecting a day of the month before or after shows that month.</summary>
        public bool NavigateToAdjacentMonth
        {
            get => (bool)this.GetValue(NavigateToAdjacentMonthProperty);
            set => this.SetValue(NavigateToAdjacentMonthProperty, value);
        }

        /// <summary>Gets or sets a value indicating whether a swipe selects a range.</summary>
        public bool EnableSwipeSelection
        {
            get => (bool)this.GetValue(EnableSwipeSelectionProperty);
            set => this.SetValue(EnableSwipeSelectionProperty, value);
        }

        /// <summary>Gets or sets the shape drawn round a selected date.</summary>
        public CalendarSelectionShape SelectionShape
        {
            get => (CalendarSelectionShape)this.GetValue(SelectionShapeProperty);
            set => this.SetValue(SelectionShapeProperty, value);
        }

        /// <summary>Gets or sets the calendar system the dates are counted in.</summary>
        public CalendarIdentifier Identifier
        {
            get => (CalendarIdentifier)this.GetValue(IdentifierProperty);
            set => this.SetValue(IdentifierProperty, value);
        }

        /// <summary>Gets or sets the corners' radius.</summary>
        public CornerRadius CornerRadius
        {
            get => (CornerRadius)this.GetValue(CornerRadiusProperty);
            set => this.SetValue(CornerRadiusProperty, value);
        }

        /// <summary>Gets or sets the month view's settings.</summary>
        public CalendarMonthView MonthView
        {
            get => (CalendarMonthView)this.GetValue(MonthViewProperty);
            set => this.SetValue(MonthViewProperty, value);
        }

        /// <summary>Gets or sets the header's look.</summary>
        public CalendarHeaderView HeaderView
        {
            get => (CalendarHeaderView)this.GetValue(HeaderViewProperty);
            set => this.SetValue(HeaderViewProperty, value);
        }

        /// <summary>Gets or sets which buttons the footer shows.</summary>
        public CalendarFooterView FooterView
        {
            get => (CalendarFooterView)this.GetValue(FooterViewProperty);
            set => this.SetValue(FooterViewProperty, value);
        }

        /// <inheritdoc/>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            SetInheritedBindingContext(this.MonthView, this.BindingContext);
        }

        private static void OnShownChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((SfCalendar)bindable).Build();
        }

        private static void OnPartChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var calendar = (SfCalendar)bindable;
            if (oldValue is BindableObject part)
            {
                part.PropertyChanged -= calendar.OnPartPropertyChanged;
            }

            calendar.Watch((BindableObject)newValue);
            SetInheritedBindingContext(calendar.MonthView, calendar.BindingContext);
            calendar.Build();
        }

        private static void OnSelectionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var calendar = (SfCalendar)bindable;
            calendar.SelectionChanged?.Invoke(calendar, new CalendarSelectionChangedEventArgs(newValue, oldValue));
        }

        private T Watch<T>(T part)
            where T : BindableObject
        {
            part.PropertyChanged += this.OnPartPropertyChanged;
            return part;
        }

        private void OnPartPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.Build();
        }

        /// <summary>
        /// Gets the culture whose calendar is the identifier's system, for its month names.
        /// </summary>
        private CultureInfo Culture()
        {
            var (name, system) = this.Identifier switch
            {
                CalendarIdentifier.Hijri => ("ar-SA", (System.Globalization.Calendar)new HijriCalendar()),
                CalendarIdentifier.Korean => ("ko-KR", new KoreanCalendar()),
                CalendarIdentifier.Persian => ("fa-IR", new PersianCalendar()),
                CalendarIdentifier.Taiwan => ("zh-TW", new TaiwanCalendar()),
                CalendarIdentifier.ThaiBuddhist => ("th-TH", new ThaiBuddhistCalendar()),
                CalendarIdentifier.UmAlQura => ("ar-SA", new UmAlQuraCalendar()),
                _ => (CultureInfo.CurrentCulture.Name, new GregorianCalendar()),
            };
            var culture = (CultureInfo)CultureInfo.GetCultureInfo(name).Clone();
            culture.DateTimeFormat.Calendar = system;
            return culture;
        }

        private void Build()
        {
            var culture = this.Culture();
            var system = culture.DateTimeFormat.Calendar;
            var shown = this.DisplayDate.Date;
            var year = system.GetYear(shown);
            var cells = new Grid();
            string title;
            if (this.View == CalendarView.Month)
            {
                title = shown.ToString("MMMM yyyy", culture);
                var first = shown.AddDays(1 - system.GetDayOfMonth(shown));
                for (var day = 0; day < 7; day++)
                {
                    cells.Add(new Label { Text = culture.DateTimeFormat.AbbreviatedDayNames[day] }, day, 0);
                }

                var start = first.AddDays(-(int)first.DayOfWeek);
                for (var index = 0; index < 42; index++)
                {
                    var date = start.AddDays(index);
                    var other = system.GetMonth(date) != system.GetMonth(first);
                    if (!other || this.ShowTrailingAndLeadingDates)
                    {
                        var content = this.MonthView.CellTemplate?.CreateContent() as Microsoft.Maui.Controls.View;
                        cells.Add(new Cell(this, new CalendarCellDetails(date, other), content ?? new Label { Text = system.GetDayOfMonth(date).ToString(culture) }), index % 7, (index / 7) + 1);
                    }
                }
            }
            else
            {
                // The months of the year, the years of the decade or the decades of the century.
                var step = this.View == CalendarView.Decade ? 1 : 10;
                var from = year - (year % (step * 10));
                title = this.View == CalendarView.Year ? year.ToString(culture) : $"{from} - {from + (step * 10) - 1}";
                var count = this.View == CalendarView.Year ? system.GetMonthsInYear(year) : 10;
                for (var index = 0; index < count; index++)
                {
                    var date = this.View == CalendarView.Year ? system.ToDateTime(year, index + 1, 1, 0, 0, 0, 0) : system.ToDateTime(Math.Max(1, from + (index * step)), 1, 1, 0, 0, 0, 0);
                    var text = this.View == CalendarView.Year ? culture.DateTimeFormat.GetAbbreviatedMonthName(index + 1)
                        : this.View == CalendarView.Decade ? (from + index).ToString(culture) : $"{from + (index * step)} - {from + (index * step) + 9}";
                    cells.Add(new Cell(this, new CalendarCellDetails(date, false), new Label { Text = text }), index % 4, index / 4);
                }
            }

            var header = new HorizontalStackLayout
            {
                Button("‹", () => this.Move(-1)),
                Button(title, () => this.View = this.AllowViewNavigation && this.View < CalendarView.Century ? this.View + 1 : this.View),
                Button("›", () => this.Move(1)),
            };
            var footer = new HorizontalStackLayout();
            if (this.FooterView.ShowTodayButton)
            {
                footer.Add(Button("Today", () =>
                {
                    this.DisplayDate = DateTime.Today;
                    this.OnTapped(DateTime.Today, false);
                }));
            }

            if (this.FooterView.ShowActionButtons)
            {
                footer.Add(Button("Cancel", () => this.ActionButtonCanceled?.Invoke(this, EventArgs.Empty)));
                footer.Add(Button("OK", () => this.ActionButtonClicked?.Invoke(this, EventArgs.Empty)));
            }

            this.Content = new VerticalStackLayout { header, cells, footer };
        }

        private static Button Button(string text, Action clicked)
        {
            var button = new Button { Text = text };
            button.Clicked += (sender, e) => clicked();
            return button;
        }

        private void Move(int step)
        {
            var system = this.Culture().DateTimeFormat.Calendar;
            this.DisplayDate = this.View switch
            {
                CalendarView.Month => system.AddMonths(this.DisplayDate, step),
                CalendarView.Year => system.AddYears(this.DisplayDate, step),
                CalendarView.Decade => system.AddYears(this.DisplayDate, step * 10),
                _ => system.AddYears(this.DisplayDate, step * 100),
            };
        }

        private void OnTapped(DateTime date, bool other)
        {
            if (this.View != CalendarView.Month)
            {
                if (this.AllowViewNavigation)
                {
                    this.DisplayDate = date;
                    this.View--;
                }

                return;
            }

            if (date < this.MinimumDate.Date || date > this.MaximumDate.Date || this.SelectableDayPredicate?.Invoke(date) == false)
            {
                return;
            }

            switch (this.SelectionMode)
            {
                case CalendarSelectionMode.Single:
                    this.SelectedDate = date;
                    break;
                case CalendarSelectionMode.Multiple:
                    var dates = this.SelectedDates.ToList();
                    if (!this.SelectedDates.Remove(date))
                    {
                        this.SelectedDates.Add(date);
                    }

                    this.SelectionChanged?.Invoke(this, new CalendarSelectionChangedEventArgs(this.SelectedDates.ToList(), dates));
                    break;
                case CalendarSelectionMode.Range:
                    this.SelectedDateRange = this.Extend(this.SelectedDateRange, date);
                    break;
                default:
                    var ranges = this.SelectedRanges.ToList();
                    if (ranges.LastOrDefault() is { EndDate: null } last)
                    {
                        this.SelectedRanges[^1] = this.Extend(last, date);
                    }
                    else
                    {
                        this.SelectedRanges.Add(new CalendarDateRange(date, null));
                    }

                    this.SelectionChanged?.Invoke(this, new CalendarSelectionChangedEventArgs(this.SelectedRanges.ToList(), ranges));
                    break;
            }

            if (other && this.NavigateToAdjacentMonth)
            {
                this.DisplayDate = date;
            }
        }

        /// <summary>
        /// Gives the range after a tap on a date, as the range selection direction says.
        /// </summary>
        private CalendarDateRange Extend(CalendarDateRange? range, DateTime date)
        {
            var direction = this.RangeSelectionDirection;
            if (range?.EndDate is DateTime end && direction == CalendarRangeSelectionDirection.Both)
            {
                return new CalendarDateRange(date < range.StartDate ? date : range.StartDate, date > end ? date : end);
            }

            if (range == null || range.EndDate != null
                || (direction == CalendarRangeSelectionDirection.Forward && date < range.StartDate)
                || (direction == CalendarRangeSelectionDirection.Backward && date > range.StartDate))
            {
                return new CalendarDateRange(date, null);
            }

            return date < range.StartDate ? new CalendarDateRange(date, range.StartDate) : new CalendarDateRange(range.StartDate, date);
        }

        /// <summary>
        /// A cell of the view: a day, month, year or decade, which a tap selects or goes down to.
        /// </summary>
        private sealed class Cell : ContentView, ITapGestureListener
        {
            private readonly SfCalendar calendar;

            public Cell(SfCalendar calendar, CalendarCellDetails details, Microsoft.Maui.Controls.View content)
            {
                this.calendar = calendar;
                this.Details = details;
                this.BindingContext = details;
                this.Content = content;
                this.AddGestureListener(this);
            }

            private CalendarCellDetails Details { get; }

            void ITapGestureListener.OnTap(TapEventArgs e)
            {
                this.calendar.OnTapped(this.Details.Date, this.Details.IsTrailingOrLeadingDate);
            }
        }
    }
}
