using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.Contact
{
    /// <summary>
    /// Device address-book contact, optionally matched to a platform customer through
    /// ContactCustomer.
    /// </summary>
    [DataContract]
    public class Contact
    {
        /// <summary>
        /// Id of the CustomerContact.  
        /// </summary>
        [DataMember]
        public long CustomerContactId { get; set; }
        
        /// <summary>
        /// May be null when the address-book contact matches no customer.
        /// </summary>
        [DataMember]
        public CustomerProfileSummary ContactCustomer { get; set; }

        /// <summary>
        /// The device Id.
        /// </summary>
        [DataMember]
        public Guid DeviceId { get; set; }

        /// <summary>
        /// Id of the contact from the device's address book.
        /// </summary>
        [DataMember]
        public string ContactId { get; set; }

        /// <summary>
        /// Contact's first name.
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// Contact's lastname.
        /// </summary>
        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Contact's display name.
        /// </summary>
        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>
        /// Neither date is nullable, so an unset value serializes as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime DateCreated { get; set; }

        [DataMember]
        public DateTime DateUpdate { get; set; }

        /// <summary>
        /// Lists may be null or empty; check for both before use.
        /// </summary>
        [DataMember]
        public List<ContactEmail> EmailAddresses { get; set; }

        [DataMember]
        public List<ContactPhone> PhoneNumbers { get; set; }
    }
}
