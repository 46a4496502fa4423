using Syncfusion.Maui.Charts;
using SampleBrowser.Maui.Base;
using Syncfusion.Maui.Core;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
	#region Models

	/// <summary>
	/// One data point per year; each numeric property is a separate stacked series, and the chart
	/// rescales every year's values so they sum to 100%.
	/// </summary>
	public class StackedArea100ChartModel
	{
		/// <summary>
		/// Values are stored as given and not normalized here, so any non-negative shares work.
		/// </summary>
		public StackedArea100ChartModel(string year, double europe, double asia, double northAmerica, double southAmerica, double africa)
		{
			this.Year = year;
			this.Europe = europe;
			this.Asia = asia;
			NorthAmerica = northAmerica;
			SouthAmerica = southAmerica;
			Africa = africa;
		}

		/// <summary>
		/// Sets value to Year
		/// </summary>
		public string Year { get; set; }

		/// <summary>
		/// Sets value to Europe
		/// </summary>
		public double Europe { get; set; }

		/// <summary>
		/// Sets value to Asia
		/// </summary>
		public double Asia { get; set; }

		/// <summary>
		/// Sets value to NorthAmerica
		/// </summary>
		public double NorthAmerica { get; set; }

		/// <summary>
		/// Sets value to SouthAmerica
		/// </summary>
		public double SouthAmerica { get; set; }

		/// <summary>
		/// Sets value to Africa
		/// </summary>
		public double Africa { get; set; }
	}
	#endregion
}
