using System;
using CyleRa.Compete.Services.RemoteConfig;

namespace CyleRa.Compete.Competitions.ViewModels
{
    /// <summary>
    /// Home row showing the configured competition tile; Click runs when the tile is tapped.
    /// </summary>
    public class CompetitionHomeHostCompItem : BaseCompetitionHomeItem
    {
        public HostCompTileConfig HostCompTileConfig { get; set; }

        public Action Click { get; set; }
    }

    /// <summary>
    /// Home row showing the configured handicap tile; Click runs when the tile is tapped.
    /// </summary>
    public class CompetitionUSGAHandicapItem : BaseCompetitionHomeItem
    {
        public USGAHandicapTileConfig USGAHandicapConfig { get; set; }

        public Action Click { get; set; }
    }
}
