using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.Base.Converters;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.TreeView;
namespace SampleBrowser.Maui.TreeView.SfTreeView
{
    public partial class Sorting : SampleView
    {
        public Sorting()
        {
            // Builds the XAML-declared view model, behavior and tree hierarchy; named elements are
            // null before this.
            InitializeComponent();
        }
    }

}
