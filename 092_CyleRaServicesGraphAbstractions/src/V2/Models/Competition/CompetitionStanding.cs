/*
 * Data-contract wrapper around a list of CompetitionLeaderboardData entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public class CompetitionStanding
    {
        public CompetitionStanding()
        {
            // The list starts empty so callers can add entries without a null check, though
            // DataContractSerializer does not run this constructor.
            this.CustomerLeaderboardData = new List<CompetitionLeaderboardData>();
        }

        [DataMember]
        public List<CompetitionLeaderboardData> CustomerLeaderboardData { get; set; }
    }
}
