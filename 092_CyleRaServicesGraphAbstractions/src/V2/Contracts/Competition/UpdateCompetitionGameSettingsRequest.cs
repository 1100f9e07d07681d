/*
 * Partial update of a competition's schedule and game settings. Every setting is nullable, so a
 * member left out arrives as null and can be told apart from a value that was sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition
{
    [DataContract]
    public class UpdateCompetitionGameSettingsRequest
    {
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
        /// Range checks pass null, so the percentage may be left out; when it is sent it must be
        /// between 0 and 100 inclusive.
        /// </summary>
        [DataMember]
        [Range(0, 100)]
        public byte? HandicapPercentage { get; set; }

        /// <summary>
        /// This is a reference type, so it is also null when left out.
        /// </summary>
        [DataMember]
        public Dictionary<CompetitionNoteType, string> CompetitionNotes { get; set; }
    }
}
