namespace CyleRa.Compete.Services.GraphApi.Models
{
    using System.Runtime.Serialization;

    using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;

    /// <summary>
    /// A player summary for guests in Invites and Scoring
    /// </summary>
    [DataContract]
    public class GuestProfileSummary : CustomerBase
    {
        /// <summary>
        /// Gets or sets the email address of the guest.
        /// </summary>
        [DataMember]
        public string EmailAddress { get; set; }

        /// <summary>
        /// Gets or sets the HandicapValue of the player's associated handicap.
        /// </summary>
        [DataMember]
        public float HandicapValue { get; set; }
            
        /// <summary>
        /// Gets the customer type
        /// </summary>
        [DataMember]
        public CustomerType CustomerType => CustomerType.Guest;
    }
}
