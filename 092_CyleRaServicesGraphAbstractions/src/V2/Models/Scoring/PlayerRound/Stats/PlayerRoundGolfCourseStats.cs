/*
 * Wraps one integer count of the distinct golf courses played.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound.Stats
{
    [DataContract]
    public class PlayerRoundGolfCourseStats
    {
        [DataMember]
        public int UniqueGolfCoursesPlayed { get; set; }
    }
}
