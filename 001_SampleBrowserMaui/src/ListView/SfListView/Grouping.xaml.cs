/*
 * Sample page code-behind whose only work is building its XAML-defined view.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.DataSource.Extensions;

namespace SampleBrowser.Maui.ListView.SfListView
{
    public partial class Grouping : SampleView
    {
        public Grouping()
        {
            // Builds the XAML-declared controls, which are unusable until this call.
            InitializeComponent();
        }       
    }
}
