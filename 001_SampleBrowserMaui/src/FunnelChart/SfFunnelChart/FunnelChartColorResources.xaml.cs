
/*
 * Code-behind whose constructor only loads this partial class's paired XAML markup.
 */
namespace SampleBrowser.Maui.FunnelChart.SfFunnelChart
{
	public partial class FunnelChartColorResources
	{
		public FunnelChartColorResources()
		{
			// Skipping this leaves the XAML-declared content uncreated.
			InitializeComponent();
		}
	}
}
