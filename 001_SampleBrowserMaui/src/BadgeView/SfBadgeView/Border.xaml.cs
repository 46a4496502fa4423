/*
 * Code-behind for a sample view whose content is declared in XAML.
 */
using SampleBrowser.Maui.Base;
namespace SampleBrowser.Maui.BadgeView.SfBadgeView
{
    public partial class Border : SampleView
    {
        public Border()
        {
            // Loads the XAML layout, so named elements are usable only after this call.
            InitializeComponent();
        }
    }
}
