/*
 * Builds the pull-to-refresh sample page by attaching an ItemSourceModel as its data context, then
 * loading its XAML layout.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.Toolkit.PullToRefresh;

namespace SampleBrowser.Maui.PullToRefresh.SfPullToRefresh
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PullToRefreshView : SampleView
    {
        public PullToRefreshView()
        {
            // Assigned before InitializeComponent so the elements the XAML creates inherit this
            // model as their binding context.
            this.BindingContext = new ItemSourceModel();
            InitializeComponent();
        }
    }
}
