/*
 * Holds the shared shape of a competition as a serializable data contract, with no behaviour of
 * its own. Subclasses pick the customer profile type and inherit every field below. Only members
 * marked DataMember travel through DataContractSerializer. Timing is carried twice, as minute
 * offsets and as computed UTC instants. Nothing here keeps the two in step, so whoever fills the
 * object must set both.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.WorkflowFlags;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public abstract class CompetitionBase<TCustomerProfile> where TCustomerProfile : CustomerBase
    {
        [DataMember]
        public List<TCustomerProfile> CustomerProfiles { get; set; }
        [DataMember]
        public int CompetitionId { get; set; }
        [DataMember]
        public string CompetitionSearchCode { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public Guid CreatedByCustomerId { get; set; }
        [DataMember]
        public DateTime CreatedOnUtc { get; set; }
        [DataMember]
        public Guid ModifiedByCustomerId { get; set; }
        [DataMember]
        public DateTime ModifiedOnUtc { get; set; }
        [DataMember]
        public DateTime StartTimeUtc { get; set; }
        [DataMember]
        public DateTime EndTimeUtc { get; set; }
        /// <summary>
        /// The computed cutoff instants are plain values; changing EntryCutoffMinutes or
        /// SubmissionCutoffMinutes does not recompute them.
        /// </summary>
        [DataMember]
        public DateTime ScoreCardSubmissionCutoffComputedUtc { get; set; }
        [DataMember]
        public DateTime EntryCutoffComputedUtc { get; set; }
        [DataMember]
        public bool RequireScoreSubmissionDuringPlay { get; set; }
        [DataMember]
        public CompetitionType CompetitionType { get; set; }
        /// <summary>
        /// A short caps the offset at 32767 minutes, which is about 22.7 days (32767 / 1440).
        /// </summary>
        [DataMember]
        public short EntryCutoffMinutes { get; set; }
        [DataMember]
        public short SubmissionCutoffMinutes { get; set; }
        [DataMember]
        public GameFormat GameFormat { get; set; }
        [DataMember]
        public GameCompetition GameCompetition { get; set; }
        [DataMember]
        public TeamFormat TeamFormat { get; set; }
        [DataMember]
        public BallSetting BallSetting { get; set; }
        [DataMember]
        public CompetitionLeaderBoardType CompetitionLeaderBoardType { get; set; }
        [DataMember]
        public HandicapSetting HandicapSetting { get; set; }
        /// <summary>
        /// A byte holds 0 to 255, so a value such as 90 fits but 300 cannot be represented.
        /// </summary>
        [DataMember]
        public byte HandicapPercentage { get; set; }
        [DataMember]
        public bool AllowDecimalHandicap { get; set; }
        [DataMember]
        public CompetitionStatus CompetitionStatus { get; set; }
        [DataMember]
        public string JoinCode { get; set; }
        [DataMember]
        public bool AllowNonAdminInvites { get; set; }
        [DataMember]
        public string HostCountry { get; set; }
        [DataMember]
        public PaymentType PaymentType { get; set; }
        [DataMember]
        public CompetitionSearchability Searchability { get; set; }
        /// <summary>
        /// Keyed by note type, so each type holds at most one note, and assigning the same key
        /// again replaces the earlier text.
        /// </summary>
        [DataMember]
        public Dictionary<CompetitionNoteType, string> CompetitionNotes { get; set; }
        [DataMember]
        public CompetitionVisibility CompetitionVisibility { get; set; }
        [DataMember]
        public SponsorshipCampaign SponsorshipCampaign { get; set; }
    }
}
