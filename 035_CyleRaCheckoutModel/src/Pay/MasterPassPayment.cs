/*
 * MasterPass payment carrying a Money amount plus, as strings, the checkout resource URL, OAuth
 * token, OAuth verifier and checkout id. Its "__type" name ends in a .Payments sub-namespace,
 * unlike the other payment tags in this folder.
 */
using CyleRa.Mobile.Models.DataContracts;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Pay
{
    [DataContract]
    public class MasterPassPayment : PaymentInfo
    {
        [DataMember]
        public Money Amount { get; set; }

        [DataMember]
        public string CheckoutResourceUrl { get; set; }

        [DataMember]
        public string OauthToken { get; set; }

        [DataMember]
        public string OauthVerifier { get; set; }

        [DataMember]
        public string CheckoutId { get; set; }

        [DataMember(Name = "__type")]
        public string CType { get; set; } = "MasterPassPayment:#CyleRa.API.Contracts.DataContracts.Payments";
    }
}
