using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.PullToRefresh;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// A mail of the inbox, with its sender's picture.
    /// </summary>
    public class InboxInfo : SampleBrowser.Maui.PullToRefresh.InboxInfo
    {
        /// <summary>Gets or sets the sender's picture.</summary>
        public string? Image { get; set; }
    }

    /// <summary>
    /// The mails of the pull-to-refresh sample.
    /// </summary>
    public class InboxInfoViewModel
    {
        /// <summary>Gets the mails.</summary>
        public ObservableCollection<InboxInfo> InboxInfos { get; } = new ObservableCollection<InboxInfo>();
    }

    /// <summary>
    /// The mails that the inbox samples show, and their grouping by day.
    /// </summary>
    public static class InboxMails
    {
        private static readonly (string Name, string Subject, string Description)[] Mails =
        [
            ("Lucy Harris", "Team lunch on Friday", "Let us meet at noon at the usual place."),
            ("Mark Evans", "Quarterly report", "Please find the report for the last quarter attached."),
            ("Emma Brown", "Design review", "The new screens are ready for your review."),
            ("Noah Wilson", "Travel plans", "The tickets for the conference are booked."),
            ("Olivia King", "Happy birthday!", "Wishing you a wonderful day and a great year."),
            ("Liam Scott", "Server maintenance", "The servers will be down on Sunday morning."),
            ("Ava Turner", "Invoice #2041", "Your invoice for this month is ready."),
            ("James Lee", "Weekend hike", "Are you joining us for the hike this weekend?"),
        ];

        /// <summary>
        /// Adds mails to an inbox: with a day step of 0, new mails at its top dated now; otherwise at its
        /// end, each a day step older than the one before.
        /// </summary>
        /// <typeparam name="T">The inbox's mail type.</typeparam>
        /// <param name="inbox">The inbox's mails.</param>
        /// <param name="count">How many mails to add.</param>
        /// <param name="dayStep">How many days older each added mail is than the one before.</param>
        public static void Add<T>(IList<T> inbox, int count, int dayStep)
            where T : SampleBrowser.Maui.PullToRefresh.InboxInfo, new()
        {
            for (var index = 0; index < count; index++)
            {
                var mail = Mails[inbox.Count % Mails.Length];
                inbox.Insert(dayStep == 0 ? 0 : inbox.Count, new T
                {
                    Name = mail.Name,
                    ProfileName = mail.Name[..1],
                    Subject = mail.Subject,
                    Description = mail.Description,
                    Date = DateTime.Now.AddDays(-index * dayStep),
                    IsAttached = inbox.Count % 3 == 1,
                    IsImportant = inbox.Count % 4 == 2,
                    IsOpened = dayStep != 0 && index > 1,
                });
            }
        }

        /// <summary>
        /// Groups a list's mails by day, newest first.
        /// </summary>
        /// <param name="listView">The list.</param>
        public static void GroupByDay(Syncfusion.Maui.ListView.SfListView listView)
        {
            listView.DataSource.SortDescriptions.Add(new SortDescription { PropertyName = "Date", Direction = ListSortDirection.Descending });
            listView.DataSource.GroupDescriptions.Add(new GroupDescription { PropertyName = "Date", KeySelector = item => ((SampleBrowser.Maui.PullToRefresh.InboxInfo)item).Date.Date });
        }
    }

    /// <summary>
    /// Fills the inbox, groups it by day, adds new mails when the list is pulled to refresh and
    /// sets the transition chosen in the options.
    /// </summary>
    public class PullToRefreshBehavior : InboxRefreshBehavior<InboxInfo>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PullToRefreshBehavior"/> class.
        /// </summary>
        public PullToRefreshBehavior()
            : this(new InboxInfoViewModel())
        {
        }

        private PullToRefreshBehavior(InboxInfoViewModel viewModel)
            : base(viewModel, viewModel.InboxInfos)
        {
        }
    }

    /// <summary>
    /// Gives an inbox sample its view model, fills its inbox and groups it by day, adds new mails
    /// when the list is pulled to refresh and sets the transition chosen in the options.
    /// </summary>
    /// <typeparam name="TMail">The inbox's mail type.</typeparam>
    public class InboxRefreshBehavior<TMail> : Behavior<SampleView>
        where TMail : SampleBrowser.Maui.PullToRefresh.InboxInfo, new()
    {
        private readonly object viewModel;

        private readonly IList<TMail> inbox;

        private SfPullToRefresh? pullToRefresh;

        private SfComboBox? comboBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="InboxRefreshBehavior{TMail}"/> class.
        /// </summary>
        /// <param name="viewModel">The sample's view model.</param>
        /// <param name="inbox">The view model's mails.</param>
        protected InboxRefreshBehavior(object viewModel, IList<TMail> inbox)
        {
            this.viewModel = viewModel;
            this.inbox = inbox;
        }

        /// <inheritdoc/>
        protected override void OnAttachedTo(SampleView bindable)
        {
            this.pullToRefresh = bindable.FindByName<SfPullToRefresh>("pullToRefresh");
            this.comboBox = bindable.FindByName<SfComboBox>("comboBox");
            InboxMails.Add(this.inbox, 6, 1);
            InboxMails.GroupByDay(bindable.FindByName<Syncfusion.Maui.ListView.SfListView>("listView"));
            bindable.BindingContext = this.viewModel;
            this.pullToRefresh.Refreshing += this.OnRefreshing;
            this.comboBox.SelectionChanged += this.OnSelectionChanged;
            base.OnAttachedTo(bindable);
        }

        /// <inheritdoc/>
        protected override void OnDetachingFrom(SampleView bindable)
        {
            this.pullToRefresh!.Refreshing -= this.OnRefreshing;
            this.comboBox!.SelectionChanged -= this.OnSelectionChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnRefreshing(object? sender, EventArgs e)
        {
            InboxMails.Add(this.inbox, 2, 0);
            this.pullToRefresh!.IsRefreshing = false;
        }

        private void OnSelectionChanged(object? sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
        {
            this.pullToRefresh!.TransitionMode = Enum.Parse<PullToRefreshTransitionType>((string)this.comboBox!.SelectedItem!);
        }
    }

    /// <summary>
    /// Shows a mail's time when it came today, its day otherwise.
    /// </summary>
    public class DatetimeToStringConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is DateTime date ? date.ToString(date.Date == DateTime.Today ? "hh:mm tt" : "MMM dd", culture) : value;
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
    }

    /// <summary>
    /// Names a day's group: Today, Yesterday, or the date.
    /// </summary>
    public class GroupHeaderTextConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            return value is not DateTime date ? value : date == DateTime.Today ? "Today" : date == DateTime.Today.AddDays(-1) ? "Yesterday" : date.ToString("dddd, MMM dd", culture);
        }

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
    }

    /// <summary>
    /// Dims the text of a mail that was opened.
    /// </summary>
    public class TextOpacityConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value is true ? 0.6 : 1.0;

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
    }

    /// <summary>
    /// Dims the subject of a mail that was opened.
    /// </summary>
    public class MessageOpacityConverter : TextOpacityConverter
    {
    }

    /// <summary>
    /// Shows an unopened mail's sender and date in bold.
    /// </summary>
    public class FontAttributeConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture) => value is true ? FontAttributes.None : FontAttributes.Bold;

        /// <inheritdoc/>
        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) => value;
    }
}
