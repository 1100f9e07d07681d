using System;
using System.Runtime.Serialization;
using CustomerProfileMicroSummary = CyleRa.Services.Graph.Abstractions.V1.Models.Customer.CustomerProfileMicroSummary;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting
{
    /// <summary>
    /// KnownType lets the DataContract serializer accept GolfOutingDetail where a GolfOutingBase is
    /// declared. Any new subclass must be listed here as well.
    /// </summary>
    [DataContract]
    [KnownType(typeof(GolfOutingDetail))]
    public abstract class GolfOutingBase
        
    {
        [DataMember] 
        public int GolfOutingId { get; set; }

        [DataMember]
        public CustomerProfileMicroSummary CreatedBy { get; set; }
        [DataMember]
        public CustomerProfileMicroSummary ModifiedBy { get; set; }
  
        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string JoinCode { get; set; }

        [DataMember]
        public bool AllowNonAdminInvites { get; set; }

        [DataMember]
        public bool AllowPublicSharingOfScores { get; set; }

        [DataMember]
        public bool AllowPublicAccess { get; set; }

        /// <summary>
        /// A byte, so the maximum is 255 players. NumberOfActivePlayers is an int and this class
        /// does not check it against the maximum.
        /// </summary>
        [DataMember]
        public byte MaxPlayerCount { get; set; }

        [DataMember]
        public int NumberOfActivePlayers { get; set; }

        /// <summary>
        /// A count only. The round list itself is carried by GolfOutingDetail.
        /// </summary>
        [DataMember]
        public int NumberOfRounds { get; set; }

        [DataMember] 
        public GolfOutingStatus Status { get; set; }

        [DataMember]
        public DateTime CreatedOnUtc { get; set; }
        

        /// <summary>
        /// Contextual information about the caller's association to the golf outing.
        /// Note that the "PlayerContext" is the summary of the caller's association to the GolfOuting.
        /// GolfOutingPlayer (which may be nested in the GolfOutingRoundPlayer, PlayerRound, and ultimately to PlayerRoundDetail)
        /// represents the complete player association - it includes references to tee groups, rounds, etc.
        /// </summary>
        [DataMember]
        public GolfOutingPlayerContext PlayerContext { get; set; }
    }
}
