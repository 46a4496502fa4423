/*
 * Sample page that shows its list view demo, with all content coming from the XAML it loads at
 * construction.
 */
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.Inputs;
using System.Text.Json;
using Microsoft.Maui.Controls.Shapes;

namespace SampleBrowser.Maui.ListView.SfListView
{
    /// <summary>
    /// Main class of GettingStarted
    /// </summary>
    public partial class GettingStarted : SampleView
    {
        public GettingStarted()
        {
            // Builds the page from its paired XAML markup; without this call the page would be
            // empty.
            InitializeComponent();
        }
    }
}
