/*
 * Partial update of a competition covering both its general fields and its game settings. Title
 * and JoinCode are strings and the other members are nullable value types, so every member is null
 * when a caller leaves it out and can be told apart from a sent value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition
{
    [DataContract]
    public class UpdateCompetitionRequest
    {
        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string JoinCode { get; set; }
        
        [DataMember]
        public bool? AllowNonAdminInvites { get; set; }
        
        [DataMember]
        public CompetitionSearchability? Searchability { get; set; }

        [DataMember]
        public DateTime? StartDateTimeUtc { get; set; }

        [DataMember]
        public DateTime? EndDateTimeUtc { get; set; }

        [DataMember]
        public CompetitionType? CompetitionType { get; set; }

        [DataMember]
        public short? EntryCutoffMinutes { get; set; }

        [DataMember]
        public short? SubmissionCutoffMinutes { get; set; }

        [DataMember]
        public GameFormat? GameFormat { get; set; }

        [DataMember]
        public GameCompetition? GameCompetition { get; set; }

        [DataMember]
        public TeamFormat? TeamFormat { get; set; }

        [DataMember]
        public BallSetting? BallSetting { get; set; }

        [DataMember]
        public HandicapSetting? HandicapSetting { get; set; }

        /// <summary>
        /// A null percentage passes the Range check; a sent value must lie between 0 and 100
        /// inclusive.
        /// </summary>
        [DataMember]
        [Range(0, 100)]
        public byte? HandicapPercentage { get; set; }

        /// <summary>
        /// Keyed by note type, so one request holds at most one note per type.
        /// </summary>
        [DataMember]
        public Dictionary<CompetitionNoteType, string> CompetitionNotes { get; set; }
    }
}
