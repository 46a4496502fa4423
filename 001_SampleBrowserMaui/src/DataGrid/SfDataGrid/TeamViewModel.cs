using System.Collections.ObjectModel;

namespace SampleBrowser.Maui.DataGrid
{
    /// <summary>
    /// A team's standing: its wins and losses, and what follows from them.
    /// </summary>
    public class Team
    {
        /// <summary>Gets or sets the team's name.</summary>
        public string TeamName { get; set; }

        /// <summary>Gets or sets the file name of the team's logo.</summary>
        public string Logo { get; set; }

        /// <summary>Gets or sets the games won.</summary>
        public int Wins { get; set; }

        /// <summary>Gets or sets the games lost.</summary>
        public int Losses { get; set; }

        /// <summary>Gets or sets the share of games won, to three places.</summary>
        public double PCT { get; set; }

        /// <summary>Gets or sets the games behind the leader.</summary>
        public double GB { get; set; }
    }

    /// <summary>
    /// The standings that the getting started sample shows, best first.
    /// </summary>
    public class TeamViewModel
    {
        private static readonly (string Name, int Wins, int Losses)[] Records =
        {
            ("Chicago Cubs", 97, 65), ("St. Louis Cardinals", 90, 72), ("Milwaukee Brewers", 86, 76),
            ("Pittsburgh Pirates", 78, 84), ("Cincinnati Reds", 69, 93), ("Atlanta Braves", 101, 61),
            ("Philadelphia Phillies", 87, 75), ("New York Mets", 75, 87), ("Miami Marlins", 84, 78),
            ("Washington Nationals", 71, 91),
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="TeamViewModel"/> class: each team's winning
        /// share, and its games behind the team with the best record.
        /// </summary>
        public TeamViewModel()
        {
            var leader = Records.MaxBy(record => (double)record.Wins / (record.Wins + record.Losses));
            this.Data = new ObservableCollection<Team>(Records
                .Select(record => new Team
                {
                    TeamName = record.Name,
                    Logo = record.Name.Split(' ').Last().ToLowerInvariant() + ".png",
                    Wins = record.Wins,
                    Losses = record.Losses,
                    PCT = Math.Round((double)record.Wins / (record.Wins + record.Losses), 3),
                    GB = ((leader.Wins - record.Wins) + (record.Losses - leader.Losses)) / 2.0,
                })
                .OrderByDescending(team => team.PCT));
        }

        /// <summary>Gets the standings.</summary>
        public ObservableCollection<Team> Data { get; }
    }
}
