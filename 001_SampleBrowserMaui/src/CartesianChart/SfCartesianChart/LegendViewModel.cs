using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// The view model of the legend sample: the yearly production of trucks, cars, buses and
    /// motorcycles, in millions, the paths of their legend icons, and the series' palette.
    /// </summary>
    public class LegendViewModel : BaseViewModel
    {
        /// <summary>
        /// Gets the trucks made a year.
        /// </summary>
        public ObservableCollection<ChartDataModel> ChartData1 { get; } = Production(21, 23, 25, 24, 22, 26);

        /// <summary>
        /// Gets the cars made a year.
        /// </summary>
        public ObservableCollection<ChartDataModel> ChartData2 { get; } = Production(72, 73, 70, 67, 56, 57);

        /// <summary>
        /// Gets the motorcycles made a year.
        /// </summary>
        public ObservableCollection<ChartDataModel> ChartData3 { get; } = Production(55, 58, 60, 57, 49, 52);

        /// <summary>
        /// Gets the buses made a year.
        /// </summary>
        public ObservableCollection<ChartDataModel> ChartData4 { get; } = Production(5, 6, 6, 5, 4, 4);

        /// <summary>
        /// Gets the truck icon's path.
        /// </summary>
        public string Truck { get; } = "M0,4 L14,4 L14,0 L20,0 L24,5 L24,12 L0,12 Z M3,12 A3,3 0 1 0 9,12 M16,12 A3,3 0 1 0 22,12";

        /// <summary>
        /// Gets the car icon's path.
        /// </summary>
        public string Car { get; } = "M0,6 L5,6 L8,1 L16,1 L19,6 L24,6 L24,12 L0,12 Z M3,12 A3,3 0 1 0 9,12 M15,12 A3,3 0 1 0 21,12";

        /// <summary>
        /// Gets the bus icon's path.
        /// </summary>
        public string Bus { get; } = "M0,0 L24,0 L24,12 L0,12 Z M2,2 L22,2 L22,6 L2,6 Z M3,12 A3,3 0 1 0 9,12 M15,12 A3,3 0 1 0 21,12";

        /// <summary>
        /// Gets the motorcycle icon's path.
        /// </summary>
        public string Motorcycle { get; } = "M6,12 A4,4 0 1 0 6,4 M18,12 A4,4 0 1 0 18,4 M6,8 L11,3 L16,3 L18,8";

        /// <summary>
        /// Gets the series' palette: truck, car, bus and motorcycle, in the order the series are added.
        /// </summary>
        public List<Brush> CustomColor3 { get; } = new List<Brush>
        {
            new SolidColorBrush(Color.FromArgb("#04ABC1")),
            new SolidColorBrush(Color.FromArgb("#234A76")),
            new SolidColorBrush(Color.FromArgb("#DD6031")),
            new SolidColorBrush(Color.FromArgb("#7642A9")),
        };

        private static ObservableCollection<ChartDataModel> Production(params double[] values)
        {
            return new ObservableCollection<ChartDataModel>(values.Select((value, index) => new ChartDataModel { Name = (2016 + index).ToString(), Value = value }));
        }
    }
}
