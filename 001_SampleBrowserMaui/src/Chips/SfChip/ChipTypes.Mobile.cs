/*
 * A mobile sample page whose constructor only loads its markup-defined layout.
 */
using SampleBrowser.Maui.Base;

namespace SampleBrowser.Maui.Chips.SfChip
{
	public partial class ChipTypesMobile : SampleView
	{
		public ChipTypesMobile()
		{
			InitializeComponent();
		}
	}
}
