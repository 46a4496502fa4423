using Syncfusion.Maui.ListView.Helpers;

namespace SampleBrowser.Maui.ListView.SfListView
{
    public partial class Selection
    {
        /// <summary>
        /// The page's binding context is set in markup through x:DataType only as a compile-time
        /// type; this constructor only loads the XAML.
        /// </summary>
        public Selection()
        {
            InitializeComponent();           
        }
    }
}
