/*
 * Abstract data contract with the fields shared by the summary and detail views of a player round:
 * player identity, course, tee time, handicap values, status flags, hole range and stroke totals.
 * Its KnownType attributes let a DataContractSerializer accept a PlayerRoundSummary or
 * PlayerRoundDetail wherever this base type is declared.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound
{
    /// <summary>
    /// A new subclass needs its own KnownType here, or serializing it through a base-typed member
    /// fails.
    /// </summary>
    [DataContract]
    [KnownType(typeof(PlayerRoundSummary))]
    [KnownType(typeof(PlayerRoundDetail))]
    public abstract class PlayerRoundBase
    {
        [DataMember]
        public int PlayerRoundId { get; set; }

        [DataMember]
        public Guid CreatedByCustomerId { get; set; }

        /// <summary>
        /// Nullable while CreatedByCustomerId is not, so a round always has a creator but may have
        /// no player customer id.
        /// </summary>
        [DataMember]
        public Guid? PlayerCustomerId { get; set; }

        [DataMember]
        public List<CustomerProfileMicroSummary> CustomerProfiles { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string PlayerDisplayName { get; set; }

        [DataMember]
        public string PlayerEmailAddress { get; set; }

        /// <summary>
        /// Members marked Obsolete keep their DataMember, so they stay in the serialized form; the
        /// attribute only makes the compiler warn at each use in code.
        /// </summary>
        [DataMember, Obsolete]
        public string MarkerName { get; set; }

        [DataMember]
        public int GolfCourseId { get; set; }

        /// <summary>
        /// The back-nine rating and slope are nullable while the front-nine pair is not, so only
        /// the front-nine values are always present (zero when unset).
        /// </summary>
        [DataMember, Obsolete]
        public float? CourseRatingBackNine { get; set; }

        [DataMember, Obsolete]
        public byte? CourseSlopeBackNine { get; set; }

        [DataMember, Obsolete]
        public float CourseRatingFrontNine { get; set; }

        [DataMember, Obsolete]
        public byte CourseSlopeFrontNine { get; set; }

        [DataMember]
        public Gender PlayerGender { get; set; }

        [DataMember]
        public DateTime TeeTimeUtc { get; set; }

        [DataMember]
        public bool AcceptedByPlayer { get; set; }

        [DataMember]
        public bool IsFinalized { get; set; }

        [DataMember]
        public bool IsArchived { get; set; }

        [DataMember]
        public float PlayerRawHandicap { get; set; }

        [DataMember]
        public string PlayerRawHandicapDisplay { get; set; }

        [DataMember]
        public float PlayingHandicap { get; set; }

        /// <summary>
        /// A byte, so the value can only run from 0 to 255.
        /// </summary>
        [DataMember]
        public byte HandicapPercentage { get; set; }

        [DataMember, Obsolete]
        public int? SharedScorecardId { get; set; }

        [DataMember, Obsolete]
        public byte? TeeGroupId { get; set; }

        /// <summary>
        /// The same id also appears, not marked obsolete, in GolfOutingInfo on this type.
        /// </summary>
        [DataMember, Obsolete]
        public int? GolfOutingRoundTeeGroupId { get; set; }

        [DataMember]
        public int? GolfOutingId { get; set; }

        [DataMember]
        public string Notes { get; set; }

        [DataMember]
        public int TotalPar { get; set; }

        [DataMember]
        public byte StartingHole { get; set; }

        [DataMember]
        public int? ParentPlayerRoundId { get; set; }

        /// <summary>
        /// Nullable, unlike StartingHole and NumberOfHoles, so "no value" stays distinct from any
        /// hole number.
        /// </summary>
        [DataMember]
        public byte? ThruHole { get; set; }

        [DataMember]
        public byte NumberOfHoles { get; set; }

        /// <summary>
        /// Both totals are nullable, so a missing total stays distinct from zero.
        /// </summary>
        [DataMember]
        public short? TotalGrossStrokes { get; set; }

        [DataMember]
        public short? TotalNetStrokes { get; set; } 

        /// <summary>
        /// Written as GolfCourse.GolfCourse because, from this namespace, a bare GolfCourse
        /// resolves to the sibling Scoring.GolfCourse namespace before the using directive is
        /// consulted.
        /// </summary>
        [DataMember]
        public GolfCourse.GolfCourse GolfCourse { get; set; }

        [DataMember]
        public PlayerRoundStatsCategory StatsCategory { get; set; }

        [DataMember]
        public RoundType RoundTypeId { get; set; }

        [DataMember]
        public GolfOutingInfo GolfOutingInfo { get; set; }

        [DataMember]
        public TeeMarkerInfo TeeMarkerInfo { get; set; }
    }
}
