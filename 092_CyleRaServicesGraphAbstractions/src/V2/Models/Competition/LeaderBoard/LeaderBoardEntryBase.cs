/*
 * Abstract base for leaderboard rows, holding rank, display order, to-par scores, hole progress, a
 * favorite flag and the course.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard
{
    /// <summary>
    /// All three derived types are listed so DataContractSerializer can resolve the concrete class
    /// from payloads typed as this base.
    /// </summary>
    [DataContract]
    [KnownType(typeof(IndividualLeaderBoardEntryBase))]
    [KnownType(typeof(IndividualPointsLeaderBoardEntry))]
    [KnownType(typeof(IndividualStrokeLeaderBoardEntry))]
    public abstract class LeaderBoardEntryBase
    {
        [DataMember]
        public LeaderBoardEntryRank Rank { get; set; }

        [DataMember]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// Signed and nullable, since to-par values can be negative or absent.
        /// </summary>
        [DataMember]
        public sbyte? GrossToPar { get; set; }

        [DataMember]
        public sbyte? NetToPar { get; set; }

        [DataMember]
        public byte? StartingHole { get; set; }

        [DataMember]
        public byte? ThruHole { get; set; }

        [DataMember]
        public bool IsFavorited { get; set; }

        [DataMember]
        public GolfCourse GolfCourse { get; set; }
    }
}
