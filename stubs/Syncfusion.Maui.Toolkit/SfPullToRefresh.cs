// Stand-in for Syncfusion.Maui.Toolkit: its pull-to-refresh view, which refreshes on a delivered pull as the Syncfusion.Maui.PullToRefresh stand-in does.
namespace Syncfusion.Maui.Toolkit.PullToRefresh
{
    /// <summary>
    /// Refreshes its content when it is pulled down.
    /// </summary>
    public class SfPullToRefresh : Syncfusion.Maui.PullToRefresh.SfPullToRefresh
    {
    }
}
