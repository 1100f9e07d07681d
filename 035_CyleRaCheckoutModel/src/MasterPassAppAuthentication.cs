/*
 * Data contract holding the values exchanged to authenticate a MasterPass checkout in the app:
 * accepted cards, callback URL, identifiers, request tokens and version, all as strings.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model
{
    [DataContract]
    public class MasterPassAppAuthentication
    {
        [DataMember]
        public string AcceptedCards { get; set; }

        [DataMember]
        public string CallbackUrl { get; set; }

        [DataMember]
        public string CheckoutIdentifier { get; set; }

        [DataMember]
        public string MerchantRequestToken { get; set; }

        [DataMember]
        public string RequestToken { get; set; }

        [DataMember]
        public string Version { get; set; }
    }
}
