using System.Collections.ObjectModel;
using Syncfusion.Maui.Charts;
using Syncfusion.Maui.Core;
using Microsoft.Maui;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart;

#region StackedArea Model
public class StackedAreaViewModel
{
	/// <summary>
	/// Every series binds ItemsSource to this property name, so renaming it breaks the chart.
	/// </summary>
	public ObservableCollection<ChartDataModel> StackedAreaData { get; set; }

	public StackedAreaViewModel()
	{
		// Property names must match the series YBindingPath strings. Series stack in add order, so
		// Organic sits at the bottom: in 2020 the areas end at 2.0, 3.1, 4.0 and 4.8, and no year's
		// stack passes the sample's axis maximum of 7.
		StackedAreaData = new ObservableCollection<ChartDataModel>()
		{
			new ChartDataModel { Year = 2020, Organic = 2.0, FairTrade = 1.1, VegAlternatives = 0.9, Others = 0.8},
			new ChartDataModel { Year = 2021, Organic = 2.2, FairTrade = 1.2, VegAlternatives = 1.1, Others = 0.8},
			new ChartDataModel { Year = 2022, Organic = 2.4, FairTrade = 1.3, VegAlternatives = 1.3, Others = 0.9},
			new ChartDataModel { Year = 2023, Organic = 2.6, FairTrade = 1.4, VegAlternatives = 1.5, Others = 0.9},
			new ChartDataModel { Year = 2024, Organic = 2.8, FairTrade = 1.5, VegAlternatives = 1.6, Others = 1.0}
		};
	}
}
#endregion
