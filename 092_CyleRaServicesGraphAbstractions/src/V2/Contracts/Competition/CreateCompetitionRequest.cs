/*
 * Full input for creating a competition: title, UTC start and end, cutoffs, format and handicap
 * settings, join and visibility options, payment type, host country, notes and an optional
 * sponsorship campaign. All checks are DataAnnotations attributes on single members, with no
 * cross-field rules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition
{
    [DataContract]
    public class CreateCompetitionRequest
    {
        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public DateTime StartDateTimeUtc { get; set; }

        [DataMember]
        public DateTime EndDateTimeUtc { get; set; }
        
        /// <summary>
        /// The upper bound evaluates to 60 * 24 * 7 = 10080 minutes, which fits well inside a
        /// short's 32767 maximum.
        /// </summary>
        [DataMember]
        [Range(0, 60 * 24 * 7)] // 0 minutes -> 1 week
        public short SubmissionCutoffMinutes { get; set; }

        [DataMember]
        [Range(0, 60 * 24 * 7)] // 0 minutes -> 1 week
        public short EntryCutoffMinutes { get; set; }

        [DataMember]
        public bool RequireScoreSubmissionDuringPlay { get; set; }

        [DataMember]
        public GameFormat GameFormat { get; set; }

        [DataMember]
        public GameCompetition GameCompetition { get; set; }

        [DataMember]
        public TeamFormat TeamFormat { get; set; }

        [DataMember]
        public BallSetting BallSetting { get; set; }

        [DataMember]
        public HandicapSetting HandicapSetting { get; set; }

        /// <summary>
        /// The bound is inclusive, so both 0 and 100 pass.
        /// </summary>
        [DataMember]
        [Range(0, 100)]
        public byte HandicapPercentage { get; set; }
        
        [DataMember]
        public string JoinCode { get; set; }
        
        [DataMember]
        public bool AllowNonAdminInvites { get; set; }

        [DataMember]
        public CompetitionSearchability Searchability { get; set; }

        [DataMember]
        public PaymentType PaymentType { get; set; }

        /// <summary>
        /// StringLength(2) combined with MinLength(2) accepts exactly two characters; null passes
        /// both checks because the property is not Required.
        /// </summary>
        [DataMember]
        [StringLength(2)]
        [MinLength(2)]
        public string HostCountry { get; set; }

        /// <summary>
        /// Notes are keyed by note type, so each type holds at most one string.
        /// </summary>
        [DataMember]
        public Dictionary<CompetitionNoteType, string> CompetitionNotes { get; set; }

        [DataMember]
        public int? SponsorshipCampaignId { get; set; }
    }
}
