using System.Collections.ObjectModel;
using Syncfusion.Maui.Buttons;

namespace SampleBrowser.Maui.TreeMap.SfTreeMap
{
    /// <summary>
    /// The population of an American country in 2023.
    /// </summary>
    public class PopulationDetail
    {
        /// <summary>
        /// Gets or sets the country.
        /// </summary>
        public string Country { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the continent the country lies in.
        /// </summary>
        public string Continent { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the population.
        /// </summary>
        public double Population { get; set; }
    }

    /// <summary>
    /// The view model of the group level sample: the countries' populations, and the color options
    /// of the brush settings.
    /// </summary>
    public class GroupLevelViewModel
    {
        /// <summary>
        /// Gets the countries' populations.
        /// </summary>
        public ObservableCollection<PopulationDetail> PopulationDetails { get; } = new ObservableCollection<PopulationDetail>
        {
            new PopulationDetail { Country = "United States", Continent = "North America", Population = 339996563 },
            new PopulationDetail { Country = "Mexico", Continent = "North America", Population = 128455567 },
            new PopulationDetail { Country = "Canada", Continent = "North America", Population = 38781291 },
            new PopulationDetail { Country = "Guatemala", Continent = "North America", Population = 18092026 },
            new PopulationDetail { Country = "Haiti", Continent = "North America", Population = 11724763 },
            new PopulationDetail { Country = "Dominican Republic", Continent = "North America", Population = 11332972 },
            new PopulationDetail { Country = "Cuba", Continent = "North America", Population = 11194449 },
            new PopulationDetail { Country = "Honduras", Continent = "North America", Population = 10593798 },
            new PopulationDetail { Country = "Nicaragua", Continent = "North America", Population = 7046310 },
            new PopulationDetail { Country = "El Salvador", Continent = "North America", Population = 6364943 },
            new PopulationDetail { Country = "Costa Rica", Continent = "North America", Population = 5212173 },
            new PopulationDetail { Country = "Panama", Continent = "North America", Population = 4468087 },
            new PopulationDetail { Country = "Jamaica", Continent = "North America", Population = 2825544 },
            new PopulationDetail { Country = "Brazil", Continent = "South America", Population = 216422446 },
            new PopulationDetail { Country = "Colombia", Continent = "South America", Population = 52085168 },
            new PopulationDetail { Country = "Argentina", Continent = "South America", Population = 45773884 },
            new PopulationDetail { Country = "Peru", Continent = "South America", Population = 34352719 },
            new PopulationDetail { Country = "Venezuela", Continent = "South America", Population = 28838499 },
            new PopulationDetail { Country = "Chile", Continent = "South America", Population = 19629590 },
            new PopulationDetail { Country = "Ecuador", Continent = "South America", Population = 18190484 },
            new PopulationDetail { Country = "Bolivia", Continent = "South America", Population = 12388571 },
            new PopulationDetail { Country = "Paraguay", Continent = "South America", Population = 6861524 },
            new PopulationDetail { Country = "Uruguay", Continent = "South America", Population = 3423108 },
        };

        /// <summary>
        /// Gets the color options of the brush settings: the darkest shade of each option's ranges.
        /// </summary>
        public ObservableCollection<SfSegmentItem> SegmentColorOptionsInfo { get; } = new ObservableCollection<SfSegmentItem>
        {
            new SfSegmentItem { Background = new SolidColorBrush(Color.FromArgb("#3F8D71")) },
            new SfSegmentItem { Background = new SolidColorBrush(Color.FromArgb("#1F5E9C")) },
            new SfSegmentItem { Background = new SolidColorBrush(Color.FromArgb("#6A3D9A")) },
            new SfSegmentItem { Background = new SolidColorBrush(Color.FromArgb("#C2571A")) },
        };
    }
}
