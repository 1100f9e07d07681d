using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Customer.Contact
{
    /// <summary>
    /// IsRequired on CountryCode makes deserialization fail when that member is absent.
    /// </summary>
    [DataContract]
    public class ContactPhone
    {

        /// <summary>
        /// Country code is REQUIRED, and should be used when there are values for the PhoneNumber and Extension.  
        /// If we end up with 2 decimal points there, then we don't know then which is the country code and which is the extension.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string CountryCode { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Left out of the output when null.
        /// </summary>
        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string Extension { get; set; }


    }
}
