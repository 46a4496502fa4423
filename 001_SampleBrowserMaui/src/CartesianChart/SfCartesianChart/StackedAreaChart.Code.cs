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
		// Organic sits at the bottom: in 2020 the areas end at 2.9, 4.5, 6.1 and 8.4.
		StackedAreaData = new ObservableCollection<ChartDataModel>()
		{
			new ChartDataModel { Year = 2020, Organic = 2.9, FairTrade = 1.6, VegAlternatives = 1.6, Others = 2.3},
			new ChartDataModel { Year = 2021, Organic = 3.9, FairTrade = 2.4, VegAlternatives = 1.8, Others = 1.2},
			new ChartDataModel { Year = 2022, Organic = 3.8, FairTrade = 2.6, VegAlternatives = 2.4, Others = 1.2},
			new ChartDataModel { Year = 2023, Organic = 4.5, FairTrade = 2.8, VegAlternatives = 2.4, Others = 1.5},
			new ChartDataModel { Year = 2024, Organic = 4.2, FairTrade = 2.8, VegAlternatives = 2.8, Others = 2.0}
		};
	}
}
#endregion
