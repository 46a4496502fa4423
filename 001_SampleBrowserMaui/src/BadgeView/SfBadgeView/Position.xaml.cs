/*
 * Sample view whose constructor only loads its XAML-declared layout through InitializeComponent.
 */
using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.BadgeView.SfBadgeView
{
    public partial class Position : Base.SampleView
    {
        public Position()
        {
            InitializeComponent();
        }
    }
}
