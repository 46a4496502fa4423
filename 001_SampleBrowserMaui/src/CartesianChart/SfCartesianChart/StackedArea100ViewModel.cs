/*
 * Supplies the chart's yearly data and the command for the source link. The constructor fills
 * EmissionData with one row for each year from 2000 to 2010. Replacing EmissionData raises a
 * change notification so bound series rebind, while items added afterwards notify through the
 * ObservableCollection itself.
 */
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using Syncfusion.Maui.Charts;
using System.Windows.Input;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    public class StackedArea100ViewModel : BaseViewModel
    {
        private ObservableCollection<ChartDataModel> emissionData1;
        
        public ObservableCollection<ChartDataModel> EmissionData
        {
            get { return emissionData1; }
            // The raised name matches the property, so bindings such as each series' ItemsSource
            // refresh when the whole collection is swapped.
            set { this.emissionData1 = value; this.RaisePropertyChanged("EmissionData"); }
        }

        public ICommand TapCommand { get; set; }

        public StackedArea100ViewModel()
        {
            EmissionData = new ObservableCollection<ChartDataModel>();
            // The tap's CommandParameter arrives as object and is cast to string, so a non-string
            // parameter would throw InvalidCastException.
            TapCommand = new Command((value) => ShareData((string)value));
           // Values after the year go to Ethiopia, Mali, Canada and Peru in that order. For 2000
           // they sum to 1138.80, so Mali's 708.11 fills about 62.2% of that year's stack.
           this.EmissionData.Add(new ChartDataModel(2000, 342.12, 708.11, 34.23, 54.34));
            this.EmissionData.Add(new ChartDataModel(2001, 346.32, 720.68, 32.21, 65.23));
            this.EmissionData.Add(new ChartDataModel(2002, 354.12, 740.82, 26.12, 96.89));
            this.EmissionData.Add(new ChartDataModel(2003, 372.12, 780.12, 28.34, 90.12));

            this.EmissionData.Add(new ChartDataModel(2004, 380.32, 796.41, 30.23, 104.34));
            this.EmissionData.Add(new ChartDataModel(2005, 400.56, 832.56, 34.12, 98.45));
            this.EmissionData.Add(new ChartDataModel(2006, 420.46, 876.82, 38.34, 106.78));
            this.EmissionData.Add(new ChartDataModel(2007, 430.32, 923.45, 40.12, 130.34));

            this.EmissionData.Add(new ChartDataModel(2008, 462.893, 962.23, 38.12, 154.12));
            this.EmissionData.Add(new ChartDataModel(2009, 482.12, 982.45, 36.12, 180.12));
            this.EmissionData.Add(new ChartDataModel(2010, 501.23, 1238.23, 30.12, 184.23));
        }
    }

    public partial class ChartDataModel
    {
        #region Constructor
        public ChartDataModel(double xValue, double yValue1, double yValue2, double yValue3, double yValue4)
        {
            this.Year = xValue;
            this.Ethiopia = yValue1;
            this.Mali = yValue2;
            this.Canada=yValue3;
            this.Peru=yValue4;
        }
        #endregion
        #region Public Properties
        public double Year { get; set; }
        public double Ethiopia { get; set; }
        public double Mali { get; set; }
        public double Canada { get; set; }
        public double Peru { get; set; }
        #endregion
    }
}
