using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    /// <summary>
    /// Wire contract for one hole of a player's round. Counts are bytes, so each stays in 0 to 255
    /// and a larger value cannot be carried.
    /// </summary>
    [DataContract]
    public class PlayerRoundHole
    {
        [DataMember]
        public byte HoleNumber { get; set; }

        [DataMember]
        public byte HoleHandicap { get; set; }

        [DataMember]
        public byte Par { get; set; }

        [DataMember]
        public byte GrossStrokes { get; set; }

        [DataMember]
        public PlayerRoundHoleStatus Status { get; set; }

        [DataMember]
        public DateTime CreatedOnUtc { get; set; }

        [DataMember]
        public DateTime ModifiedOnUtc { get; set; }

        [DataMember]
        public Guid? CreatedByCustomer { get; set; }

        [DataMember]
        public Guid? ModifiedByCustomer { get; set; }

        /// <summary>
        /// Kept apart from GrossStrokes; the shown code does not fold penalties into the gross
        /// count.
        /// </summary>
        [DataMember]
        public byte PenaltyStrokes { get; set; }
        /// <summary>
        /// Indicates whether the player was able to land his/her ball on the green
        /// after (usually) two natural strokes.
        /// </summary>
        [DataMember]
        public bool GreenInRegulation { get; set; }
        /// <summary>
        /// Indicates the result of the player’s tee shot at a Par 4 or 5 hole. Null indicates that the player did not tie shot on
        /// the fairway, actual valid values are defined @see FairwayHit.
        /// </summary>
        [DataMember]
        public FairwayHit? FairwayHit { get; set; }
        /// <summary>
        /// This value indicates the adjustment of player’s strokes for a given hole, as strokes are 
        /// attached to players, this value could be negative and this property 
        /// would reflect that.
        /// </summary>
        [DataMember]
        public sbyte StrokeAdjustment { get; set; }
        /// <summary>
        /// Signed and nullable: null means no net score is carried, and sbyte limits it to -128 to
        /// 127.
        /// </summary>
        [DataMember]
        public sbyte? NetStrokes { get; set; }
        /// <summary>
        /// Null means no points are carried for this hole, which differs from a score of zero.
        /// </summary>
        [DataMember]
        public short? Points { get; set; }

        [DataMember]
        public bool IsDroppedFromScoring { get; set; }

        /// <summary>
        /// A short, so a distance past 32767 yards cannot be represented.
        /// </summary>
        [DataMember]
        public short DistanceToHoleYards { get; set; }

        /// <summary>
        /// Null means the count was not recorded, which differs from a recorded zero.
        /// </summary>
        [DataMember]
        public byte? Putts { get; set; }

        [DataMember]
        public byte? GreenSideBunker { get; set; }

        [DataMember]
        public byte? FairwayBunker { get; set; }

        [DataMember]
        public byte? OutOfBounds { get; set; }

        [DataMember]
        public byte? WaterHazard { get; set; }
    }
}
