/*
 * Code-behind for a sample view that only loads its XAML-declared content when constructed.
 */
using Syncfusion.Maui.Core;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Graphics;
using SampleBrowser.Maui.Base;
namespace SampleBrowser.Maui.BadgeView.SfBadgeView
{
    public partial class Alignment : SampleView
	{
        public Alignment()
        {
            // Builds the XAML-declared elements; without this call the view shows nothing.
            InitializeComponent();
        }    
	}
}
