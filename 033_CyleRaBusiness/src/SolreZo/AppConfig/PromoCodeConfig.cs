/*
 * A single coupon code, used as one entry of CheckoutConfig.AutoApplyPromoCodes.
 */
using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class PromoCodeConfig
    {
        [DataMember]
        public string CouponCode { get; set; }
    }
}
