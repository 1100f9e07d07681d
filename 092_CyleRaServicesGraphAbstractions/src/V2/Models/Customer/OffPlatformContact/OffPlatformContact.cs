/*
 * Holds a person's name, email, gender, optional handicap and creation time under an int id,
 * unlike the Guid ids used for customers elsewhere.
 */
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.OffPlatformContact
{
    [DataContract]
    public class OffPlatformContact
    {
        [DataMember]
        public int OffPlatformContactId { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string EmailAddress { get; set; }

        [DataMember]
        public Gender Gender { get; set; }

        /// <summary>
        /// Null when no handicap value is stored.
        /// </summary>
        [DataMember]
        public decimal? Handicap { get; set; }

        [DataMember]
        public DateTime CreatedOnUtc { get; set; }
    }
}
