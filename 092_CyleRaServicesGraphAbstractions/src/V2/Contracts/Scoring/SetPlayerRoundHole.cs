/*
 * Holds one hole's scoring entry, used by SetHoleScoreRequest and by
 * CreatePlayerRoundRequest.HoleScores.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring
{
    [DataContract]
    public class SetPlayerRoundHole
    {
        [DataMember]
        public byte HoleNumber { get; set; }

        /// <summary>
        /// Nullable, so strokes, penalties, putts and fairway hit can be left unrecorded rather
        /// than read as zero.
        /// </summary>
        [DataMember]
        public byte? GrossStrokes { get; set; }

        [DataMember]
        public byte? PenaltyStrokes { get; set; }

        [DataMember]
        public bool GreenInRegulation { get; set; }

        [DataMember]
        public FairwayHit? FairwayHit { get; set; }

        [DataMember]
        public byte? Putts { get; set; }

        /// <summary>
        /// The bunker, out-of-bounds and water counts are plain bytes, so unset values are 0, never
        /// null.
        /// </summary>
        [DataMember]
        public byte GreenSideBunker { get; set; }

        [DataMember]
        public byte FairwayBunker { get; set; }

        [DataMember]
        public byte OutOfBounds { get; set; }

        [DataMember]
        public byte WaterHazard { get; set; }
    }
}
