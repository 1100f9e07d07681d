using System;
using System.Runtime.Serialization;
using CyleRa.Mobile.Models.Enumerations;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// A customer account as the customers API reads and updates it.
    /// </summary>
    [DataContract]
    public class CustomerProfileResponse
    {
        [DataMember]
        public string CustomerGuid { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string EMailAddress { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public Gender? Gender { get; set; }

        [DataMember]
        public DateTime? DateOfBirth { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string Handicap1 { get; set; }

        [DataMember]
        public Address Address { get; set; }
    }

    /// <summary>
    /// A new customer account with its password.
    /// </summary>
    [DataContract]
    public class CustomerProfileNew
    {
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string EMailAddress { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public Gender? Gender { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string Handicap1 { get; set; }

        [DataMember]
        public Address Address { get; set; }
    }

    /// <summary>
    /// The short account record the user-info lookups return.
    /// </summary>
    [DataContract]
    public class UserInfo
    {
        [DataMember]
        public string CustomerGuid { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string EMailAddress { get; set; }
    }
}
