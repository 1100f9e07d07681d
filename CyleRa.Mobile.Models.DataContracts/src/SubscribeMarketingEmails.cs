using System.Runtime.Serialization;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// Signs a customer up for a business unit's marketing e-mails.
    /// </summary>
    [DataContract]
    public class SubscribeMarketingEmailsRequest
    {
        [DataMember]
        public string PostalCode { get; set; }

        [DataMember]
        public string StateProvince { get; set; }

        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public string SourceType { get; set; }

        [DataMember]
        public int BusinessUnitID { get; set; }
    }

    /// <summary>
    /// Whether the customer receives a business unit's marketing e-mails.
    /// </summary>
    [DataContract]
    public class SubscribeMarketingEmailsResponse
    {
        [DataMember]
        public int BusinessUnitID { get; set; }

        [DataMember]
        public bool IsSubscribed { get; set; }
    }
}
