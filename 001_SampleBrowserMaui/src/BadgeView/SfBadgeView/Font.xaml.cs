/*
 * Sample page code-behind whose constructor only builds the XAML-declared layout through
 * InitializeComponent.
 */
using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.BadgeView.SfBadgeView
{
    public partial class Font : SampleBrowser.Maui.Base.SampleView
    {
        public Font()
        {
            InitializeComponent();
        }
    }
}
