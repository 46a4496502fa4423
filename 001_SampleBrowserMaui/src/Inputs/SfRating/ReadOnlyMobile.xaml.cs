/*
 * Code-behind for a sample view whose constructor just loads its XAML-declared layout.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Inputs.SfRating
{
    public partial class ReadOnlyMobile : SampleView
    {
        public ReadOnlyMobile()
       {
            InitializeComponent();
        }
    }
}
