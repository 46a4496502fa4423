/*
 * Code-behind for a sample page whose content is declared entirely in its paired XAML.
 */
using SampleBrowser.Maui.Base;
using SampleBrowser.Maui.TreeMap.SfTreeMap;

namespace SampleBrowser.Maui.TreeMap.SfTreeMap
{
    public partial class Customization : SampleView
    {

        public Customization()
        {
            // Builds the XAML-declared controls; without this call the page shows nothing.
            InitializeComponent();
        }
    } 
}
