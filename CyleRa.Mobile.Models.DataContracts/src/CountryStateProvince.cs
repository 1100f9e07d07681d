using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// A country as the sign-up form's country picker lists it.
    /// </summary>
    [DataContract]
    public class Country
    {
        [DataMember]
        public string CountryCode { get; set; }

        [DataMember]
        public string CountryName { get; set; }
    }

    /// <summary>
    /// A state or province of a country, as the sign-up form's state picker lists it.
    /// </summary>
    [DataContract]
    public class StateProvince
    {
        [DataMember]
        public string CountryCode { get; set; }

        [DataMember]
        public string StateProvinceCode { get; set; }

        [DataMember]
        public string StateProvinceName { get; set; }
    }
}
