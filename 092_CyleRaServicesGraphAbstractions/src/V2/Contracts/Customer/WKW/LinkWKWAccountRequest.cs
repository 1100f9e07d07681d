/*
 * Carries a single WKWAuthToken string for linking a WKW account.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Contracts.Customer.WKW
{
    [DataContract]
    public class LinkWKWAccountRequest
    {
        [DataMember]
        public string WKWAuthToken { get; set; }
    }
}
