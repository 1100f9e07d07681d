/*
 * Abstract data contract shared by the summary and detail views of a side game on a shared
 * scorecard: its name, format, template variant, category, ordering, status, audit fields and
 * challenge results. Its KnownType attributes let a serializer accept either subclass where this
 * base type is declared.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame
{
    [DataContract]
    [KnownType(typeof(CasualPlaySideGameSummary))]
    [KnownType(typeof(CasualPlaySideGameDetail))]
    public abstract class CasualPlaySideGameBase
    {
        [DataMember]
        public long CasualPlaySideGameId { get; set; }

        [DataMember]
        public string Name { get; set; }        

        /// <summary>
        /// This links the game to a SharedScorecard, whose SideGameIds list holds long ids of the
        /// same type as CasualPlaySideGameId.
        /// </summary>
        [DataMember]
        public int SharedScorecardId { get; set; }

        [DataMember]
        public GameFormat GameFormat { get; set; }

        [DataMember]
        public int SideGameTemplateVariantId { get; set; }

        [DataMember]
        public string SideGameTemplateName { get; set; }

        [DataMember]
        public string Icon { get; set; }

        [DataMember]
        public SideGameCategory SideGameCategory { get; set; }

        [DataMember]
        public int DisplayOrder { get; set; }

        [DataMember]
        public SideGameStatus SideGameStatus { get; set; }

        [DataMember]
        public CustomerProfileMicroSummary CreatedBy { get; set; }

        [DataMember]
        public System.DateTime CreatedOnUtc { get; set; }

        [DataMember]
        public System.DateTime ModifiedOnUtc { get; set; }

        [DataMember]
        public CustomerProfileMicroSummary ModifiedBy { get; set; }

        /// <summary>
        /// Obsolete but still a DataMember, so Challenges is serialized alongside ChallengeResults;
        /// the attribute only raises compiler warnings at uses.
        /// </summary>
        [DataMember, System.Obsolete]
        public List<Challenge> Challenges { get; set; }

        [DataMember]
        public List<ChallengeResult> ChallengeResults { get; set; }
    }
}
