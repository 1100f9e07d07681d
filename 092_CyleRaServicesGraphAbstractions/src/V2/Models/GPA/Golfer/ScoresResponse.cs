/*
 * Describes one posted score, covering ordering, gender, status, hole counts, adjusted totals,
 * nine-hole and overall ratings, differentials, penalty details, assorted flags, and course and
 * tee identifiers. Most numeric and flag fields are nullable, so a missing value arrives as null
 * rather than zero or false.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer
{
    [DataContract]
    public class ScoresResponse
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public int OrderNumber { get; set; }

        [DataMember]
        public int ScoreDayOrder { get; set; }

        [DataMember]
        public Gender Gender { get; set; }

        [DataMember]
        public ScoreStatus Status { get; set; }

        [DataMember]
        public bool? IsManual { get; set; }

        /// <summary>
        /// Both hole counts are plain ints, and nothing here checks that played holes stay at or
        /// below the total.
        /// </summary>
        [DataMember]
        public int NumberOfHoles { get; set; }

        [DataMember]
        public int NumberOfPlayedHoles { get; set; }


        [DataMember]
        public int GolferId { get; set; }

        /// <summary>
        /// The overall and per-nine adjusted totals are separate nullable fields, and nothing here
        /// checks that Front9Adjusted plus Back9Adjusted equals AdjustedGrossScore.
        /// </summary>
        [DataMember]
        public int? AdjustedGrossScore { get; set; }

        [DataMember]
        public int? Front9Adjusted { get; set; }

        [DataMember]
        public int? Back9Adjusted { get; set; }

        [DataMember]
        public bool? PostedOnHomeCourse { get; set; }

        [DataMember]
        public string PlayedAt { get; set; }

        /// <summary>
        /// Each nine carries its own slope and course rating, separate from the overall
        /// CourseRating and SlopeRating further down.
        /// </summary>
        [DataMember]
        public decimal? Front9SlopeRating { get; set; }

        [DataMember]
        public decimal? Back9SlopeRating { get; set; }

        [DataMember]
        public decimal? Front9CourseRating { get; set; }

        [DataMember]
        public decimal? Back9CourseRating { get; set; }

        /// <summary>
        /// Three differentials sit side by side: Differential, UnadjustedDifferential and
        /// NetScoreDifferential, each nullable and set independently.
        /// </summary>
        [DataMember]
        public decimal? Differential { get; set; }

        [DataMember]
        public decimal? UnadjustedDifferential { get; set; }

        [DataMember]
        public ScoreType ScoreType { get; set; }

        /// <summary>
        /// Penalty is nullable, but PenaltyType and PenaltyMethod are plain enums, which stay at
        /// their zero value when they are not sent.
        /// </summary>
        [DataMember]
        public bool? Penalty { get; set; }


        [DataMember]
        public PenaltyType PenaltyType { get; set; }


        [DataMember]
        public PenaltyMethod PenaltyMethod { get; set; }


        [DataMember]
        public decimal? CourseRating { get; set; }


        [DataMember]
        public decimal? SlopeRating { get; set; }


        [DataMember]
        public string ScoreTypeDisplayFull { get; set; }


        [DataMember]
        public string ScoreTypeDisplayShort { get; set; }


        [DataMember]
        public bool? Edited { get; set; }


        /// <summary>
        /// Kept as a string, so this type imposes no date or format on it.
        /// </summary>
        [DataMember]
        public string PostedAt { get; set; }


        [DataMember]
        public bool? Used { get; set; }


        [DataMember]
        public bool? Revision { get; set; }


        [DataMember]
        public decimal? PCC { get; set; }

        [DataMember]
        public bool? Exceptional { get; set; }

        [DataMember]
        public string MessageClubAuthorized { get; set; }

        [DataMember]
        public bool CommitteeMasterScore { get; set; }

        [DataMember]
        public bool IsRecent { get; set; }


        [DataMember]
        public decimal? NetScoreDifferential { get; set; }

        [DataMember]
        public bool? ShortCourse { get; set; }


        [DataMember]
        public decimal? ESR { get; set; }


        [DataMember]
        public bool? IncludeHoleDetails { get; set; }

        [DataMember]
        public string FacilityName { get; set; }


        /// <summary>
        /// Course and tee ids are strings here, while Id and GolferId are ints.
        /// </summary>
        [DataMember]
        public string CourseId { get; set; }

        [DataMember]
        public string CourseName { get; set; }


        [DataMember]
        public string TeeName { get; set; }

        [DataMember]
        public string TeeSetId { get; set; }


        [DataMember]
        public string TeeSetSide { get; set; }


        [DataMember]
        public string CourseDisplayValue { get; set; }
    }
}
