/*
 * Code-behind for a sample page whose XAML markup is compiled ahead of time.
 */
using SampleBrowser.Maui.Base;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace SampleBrowser.Maui.ListView.SfListView
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Swiping : SampleView
    {
        public Swiping()
        {
            // Builds the XAML-declared controls; named elements stay null until this call.
            InitializeComponent();
        }
    }
}
