using SampleBrowser.Maui.ListView.SfListView;

namespace SampleBrowser.Maui.PullToRefresh
{
    /// <summary>
    /// Gives the sample its inbox, fills it and groups it by day, adds new mails when the list is
    /// pulled to refresh and sets the transition chosen in the options.
    /// </summary>
    public class ListViewPullToRefreshBehavior : InboxRefreshBehavior<InboxInfo>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewPullToRefreshBehavior"/> class.
        /// </summary>
        public ListViewPullToRefreshBehavior()
            : this(new ListViewInboxInfoViewModel())
        {
        }

        private ListViewPullToRefreshBehavior(ListViewInboxInfoViewModel viewModel)
            : base(viewModel, viewModel.InboxInfos)
        {
        }
    }

    /// <summary>
    /// Shows a mail's time when it came today, its day otherwise.
    /// </summary>
    public class DatetimeToStringConverter : SampleBrowser.Maui.ListView.SfListView.DatetimeToStringConverter
    {
    }

    /// <summary>
    /// Dims the subject of a mail that was opened.
    /// </summary>
    public class TextOpacityConverter : SampleBrowser.Maui.ListView.SfListView.TextOpacityConverter
    {
    }

    /// <summary>
    /// Shows an unopened mail's sender and date in bold.
    /// </summary>
    public class FontAttributeConverter : SampleBrowser.Maui.ListView.SfListView.FontAttributeConverter
    {
    }

    /// <summary>
    /// Names a day's group: Today, Yesterday, or the date.
    /// </summary>
    public class GroupHeaderTextConverter : SampleBrowser.Maui.ListView.SfListView.GroupHeaderTextConverter
    {
    }
}
