/*
 * Builds a fixed, in-memory series of 53 weekly data points and exposes it through one collection
 * property for a chart page to bind to. Nothing is loaded or computed at run time. The constructor
 * fills the collection once, and no other member of this class changes it afterwards. Each point
 * pairs a date with two numeric fields, Value and Size, and the points are written in ascending
 * date order.
 */
using System;
using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.CartesianChart.SfCartesianChart
{
    /// <summary>
    /// Inherits from BaseViewModel. The only state this class adds is the collection below.
    /// </summary>
    public class AnnotationViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the points in the order they are written in the constructor. Because it is an
        /// ObservableCollection, adding or removing items later raises collection-change
        /// notifications. Assigning a whole new collection through the public setter is a different
        /// operation, and whether that notifies anything depends on code outside this class.
        /// </summary>
        public ObservableCollection<ChartDataModel> AnnotationData { get; set; }

        /// <summary>
        /// Populates the data eagerly, so the collection is non-empty as soon as an instance exists
        /// and no separate load call is needed before binding.
        /// </summary>
        public AnnotationViewModel()
        {
            // Each date is exactly seven days after the one before it. The first and last entries
            // are 364 days apart, which gives 52 steps and 53 points, and the run crosses one year
            // boundary. Value climbs every week, for example 100 to 200 to 1700 at the start,
            // until the last point, which drops from 24280 to 22630. Size never decreases, and it
            // holds at 1640 for three consecutive weeks. Editing an entry here changes the bound
            // data directly, since this class applies no sorting or validation.
            AnnotationData = new ObservableCollection<ChartDataModel>()
            {
                new ChartDataModel{ Date =  new DateTime(2020, 3, 2), Value = 100, Size = 350},
                new ChartDataModel{ Date =  new DateTime(2020, 3, 9), Value = 200, Size = 470},
                new ChartDataModel{ Date =  new DateTime(2020, 3, 16), Value = 1700, Size = 500},
                new ChartDataModel{ Date =  new DateTime(2020, 3, 23), Value = 1800, Size = 530},
                new ChartDataModel{ Date =  new DateTime(2020, 3, 30), Value = 1900, Size = 560},
                new ChartDataModel{ Date =  new DateTime(2020, 4, 6), Value = 2700, Size = 590},
                new ChartDataModel{ Date =  new DateTime(2020, 4, 13), Value = 3700, Size = 730},
                new ChartDataModel{ Date =  new DateTime(2020, 4, 20), Value = 3800, Size = 760},
                new ChartDataModel{ Date =  new DateTime(2020, 4, 27), Value = 3900, Size = 790},
                new ChartDataModel{ Date =  new DateTime(2020, 5, 4), Value = 4250, Size = 820},
                new ChartDataModel{ Date =  new DateTime(2020, 5, 11), Value = 4600, Size = 850},
                new ChartDataModel{ Date =  new DateTime(2020, 5, 18), Value = 4950, Size = 880},
                new ChartDataModel{ Date =  new DateTime(2020, 5, 25), Value = 5300, Size = 910},
                new ChartDataModel{ Date =  new DateTime(2020, 6, 1), Value = 5850, Size = 940},
                new ChartDataModel{ Date =  new DateTime(2020, 6, 8), Value = 6780, Size = 970},
                new ChartDataModel{ Date =  new DateTime(2020, 6, 15), Value = 7130, Size = 1000},
                new ChartDataModel{ Date =  new DateTime(2020, 6, 22), Value = 7480, Size = 1030},
                new ChartDataModel{ Date =  new DateTime(2020, 6, 29), Value = 9230, Size = 1150},
                new ChartDataModel{ Date =  new DateTime(2020, 7, 6), Value = 9580, Size = 1180},
                new ChartDataModel{ Date =  new DateTime(2020, 7, 13), Value = 9930, Size = 1580},
                new ChartDataModel{ Date =  new DateTime(2020, 7, 20), Value = 10280, Size = 1610},
                new ChartDataModel{ Date =  new DateTime(2020, 7, 27), Value = 10630, Size = 1640},
                new ChartDataModel{ Date =  new DateTime(2020, 8, 3), Value = 10980, Size = 1640},
                new ChartDataModel{ Date =  new DateTime(2020, 8, 10), Value = 11330, Size = 1640},
                new ChartDataModel{ Date =  new DateTime(2020, 8, 17), Value = 11680, Size = 1670},
                new ChartDataModel{ Date =  new DateTime(2020, 8, 24), Value = 12030, Size = 1700},
                new ChartDataModel{ Date =  new DateTime(2020, 8, 31), Value = 13430, Size = 2100},
                new ChartDataModel{ Date =  new DateTime(2020, 9, 7), Value = 14030, Size = 2900},
                new ChartDataModel{ Date =  new DateTime(2020, 9, 14), Value = 14630, Size = 2930},
                new ChartDataModel{ Date =  new DateTime(2020, 9, 21), Value = 14860, Size = 3090},
                new ChartDataModel{ Date =  new DateTime(2020, 9, 28), Value = 15090, Size = 3250},
                new ChartDataModel{ Date =  new DateTime(2020, 10, 5), Value = 15560, Size = 3410},
                new ChartDataModel{ Date =  new DateTime(2020, 10, 12), Value = 15910, Size = 3440},
                new ChartDataModel{ Date =  new DateTime(2020, 10, 19), Value = 16260, Size = 3470},
                new ChartDataModel{ Date =  new DateTime(2020, 10, 26), Value = 16610, Size = 3630},
                new ChartDataModel{ Date =  new DateTime(2020, 11, 2), Value = 16960, Size = 3660},
                new ChartDataModel{ Date =  new DateTime(2020, 11, 9), Value = 17310, Size = 3690},
                new ChartDataModel{ Date =  new DateTime(2020, 11, 16), Value = 17660, Size = 3720},
                new ChartDataModel{ Date =  new DateTime(2020, 11, 23), Value = 17890, Size = 3880},
                new ChartDataModel{ Date =  new DateTime(2020, 11, 30), Value = 18120, Size = 4040},
                new ChartDataModel{ Date =  new DateTime(2020, 12, 7), Value = 18350, Size = 4070},
                new ChartDataModel{ Date =  new DateTime(2020, 12, 14), Value = 18820, Size = 4100},
                new ChartDataModel{ Date =  new DateTime(2020, 12, 21), Value = 19620, Size = 4900},
                new ChartDataModel{ Date =  new DateTime(2020, 12, 28), Value = 20420, Size = 5700},
                new ChartDataModel{ Date =  new DateTime(2021, 1, 4), Value = 20890, Size = 5730},
                new ChartDataModel{ Date =  new DateTime(2021, 1, 11), Value = 21240, Size = 5890},
                new ChartDataModel{ Date =  new DateTime(2021, 1, 18), Value = 21710, Size = 5920},
                new ChartDataModel{ Date =  new DateTime(2021, 1, 25), Value = 22180, Size = 5950},
                new ChartDataModel{ Date =  new DateTime(2021, 2, 1), Value = 23110, Size = 6110},
                new ChartDataModel{ Date =  new DateTime(2021, 2, 8), Value = 23580, Size = 6140},
                new ChartDataModel{ Date =  new DateTime(2021, 2, 15), Value = 23930, Size = 6300},
                new ChartDataModel{ Date =  new DateTime(2021, 2, 22), Value = 24280, Size = 6330},
                new ChartDataModel{ Date =  new DateTime(2021, 3, 1), Value = 22630, Size = 6360},
            };
        }
    }
}
