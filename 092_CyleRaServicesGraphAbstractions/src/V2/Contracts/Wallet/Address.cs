using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Wallet
{
    /// <summary>
    /// Address
    /// </summary>
    [DataContract]
    public class Address
    {
        /// <summary>
        /// AddressId
        /// </summary>
        [DataMember()]
        public int AddressId { get; set; }

        /// <summary>
        /// Address Type
        /// </summary>
        [DataMember()]
        public int AddressTypeId { get; set; }

        /// <summary>
        /// The first line of the address.
        /// </summary>
        [DataMember()]
        [Required]
        public string Line1 { get; set; }

        /// <summary>
        /// The second line of the address.
        /// </summary>
        [DataMember()]
        public string Line2 { get; set; }

        /// <summary>
        /// The city of the address.
        /// </summary>
        [DataMember()]
        [Required]
        public string City { get; set; }

        /// <summary>
        /// The state code of the address.
        /// </summary>
        [DataMember()]
        [Required]
        public string State { get; set; }

        /// <summary>
        /// The country code of the address.
        /// </summary>
        [DataMember()]
        [Required]
        public string CountryCode { get; set; }

        /// <summary>
        /// The postal code of the address.
        /// </summary>
        [DataMember()]
        [Required]
        public string PostalCode { get; set; }

        /// <summary>
        /// The active indicator for the address
        /// </summary>
        [DataMember()]
        public bool IsActive { get; set; }
    }
}
