using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.Contact
{
    /// <summary>
    /// Insert payload for a device contact; ContactOwnerId identifies the owner of the device.
    /// </summary>
    [DataContract]
    public class ContactInsert
    {
        /// <summary>
        /// Optional CustomerId.  This should be used when a GNContact is from the same device owner.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public Guid? ContactCustomerId { get; set; }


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
        /// The device's owner CustomerId.
        /// </summary>
        [DataMember]
        public Guid ContactOwnerId { get; set; }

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
        /// Contact's email address.
        /// </summary>
        [DataMember]        
        public List <ContactEmail> EmailAddresses { get; set; }

        /// <summary>
        /// A list of contact's phone numbers.
        /// </summary>
        [DataMember]        
        public List<ContactPhone> PhoneNumbers { get; set; }

    }
}
