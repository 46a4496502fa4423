using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.TreeMap.SfTreeMap
{
    /// <summary>
    /// The gold medals that the United States won at the 2016 Summer Olympics in one sport.
    /// </summary>
    public class OlympicMedalDetails
    {
        /// <summary>
        /// Gets or sets the sport.
        /// </summary>
        public string Sport { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the number of gold medals.
        /// </summary>
        public double GoldMedals { get; set; }

        /// <summary>
        /// Gets or sets the sport's glyph in the tree map icon font.
        /// </summary>
        public string IconName { get; set; } = string.Empty;
    }

    /// <summary>
    /// The view model of the customization sample: the gold medals by sport.
    /// </summary>
    public class CustomizationViewModel
    {
        /// <summary>
        /// Gets the gold medals by sport.
        /// </summary>
        public ObservableCollection<OlympicMedalDetails> OlympicMedalDetails { get; } = new ObservableCollection<OlympicMedalDetails>
        {
            new OlympicMedalDetails { Sport = "Swimming", GoldMedals = 16, IconName = "\ue700" },
            new OlympicMedalDetails { Sport = "Athletics", GoldMedals = 13, IconName = "\ue701" },
            new OlympicMedalDetails { Sport = "Gymnastics", GoldMedals = 4, IconName = "\ue702" },
            new OlympicMedalDetails { Sport = "Shooting", GoldMedals = 3, IconName = "\ue703" },
            new OlympicMedalDetails { Sport = "Basketball", GoldMedals = 2, IconName = "\ue704" },
            new OlympicMedalDetails { Sport = "Wrestling", GoldMedals = 2, IconName = "\ue705" },
            new OlympicMedalDetails { Sport = "Cycling", GoldMedals = 1, IconName = "\ue706" },
            new OlympicMedalDetails { Sport = "Rowing", GoldMedals = 1, IconName = "\ue707" },
            new OlympicMedalDetails { Sport = "Tennis", GoldMedals = 1, IconName = "\ue708" },
            new OlympicMedalDetails { Sport = "Boxing", GoldMedals = 1, IconName = "\ue709" },
            new OlympicMedalDetails { Sport = "Judo", GoldMedals = 1, IconName = "\ue70a" },
            new OlympicMedalDetails { Sport = "Triathlon", GoldMedals = 1, IconName = "\ue70b" },
        };
    }
}
