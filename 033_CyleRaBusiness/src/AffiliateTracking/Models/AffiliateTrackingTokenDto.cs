using System.Runtime.Serialization;

namespace CyleRa.Business.AffiliateTracking.Models
{
    /// <summary>
    /// This class is the data transfer object for an Affiliate Tracking token.
    /// It is what is posted when deep link conversions are made.
    /// </summary>
    [DataContract]
    public class AffiliateTrackingTokenDto
    {
        /// <summary>
        /// The partner that posted the deeplink that started the referral chain.
        /// </summary>
        [DataMember(Name = "conversion_partner_id")]
        public long? ConversionPartnerId { get; set; }

        /// <summary>
        /// RWG token
        /// </summary>
        [DataMember(Name = "rwg_token")]
        public string RwgToken { get; set; }

        /// <summary>
        /// Merchant changed type.
        /// </summary>
        [DataMember(Name = "merchant_changed")]
        public MerchantChangedType MerchantChanged { get; set; }
    }
}
