using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ListView;
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.PullToRefresh.SfPullToRefresh
{
    /// <summary>
    /// Sample view for demonstrating pull-to-refresh functionality with SfListView in MAUI.
    /// </summary>
    /// <remarks>
    /// This class represents a sample view that showcases how to implement the pull-to-refresh feature in a SfListView control provided by Syncfusion.
    /// </remarks>
    ///
    public partial class ListViewPullToRefresh : SampleView
    {
        /// <summary>
        /// The page is bound to ListViewInboxInfoViewModel, and the attached behavior does the
        /// refresh work, so the constructor only loads the markup.
        /// </summary>
        public ListViewPullToRefresh()
        {
            // This must run first, because it creates the named elements such as pullToRefresh,
            // listView and comboBox that the behavior looks up.
            InitializeComponent();
        }
    }
}
