/*
 * Sample page that loads its own XAML, then overwrites that content with a ChipTypesDesktop view.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Chips.SfChip
{
    public partial class ChipTypes : SampleView
    {
        public ChipTypes()
        {
            
            this.InitializeComponent();
            this.Content = new ChipTypesDesktop();
        }
    }
}
