/*
 * A VipProduct with display extras: a hex background colour and a presentation page address whose
 * {0} slot takes the price.
 */
using System.Runtime.Serialization;
using CyleRa.Checkout.VIP;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class MembershipProduct: VipProduct
    {
        [DataMember]
        public string BackgroundColor { get; set; } = "#1f3149";

        [DataMember]
        public string ProductPresentationUrl { get; set; } = @"http://apps.teebooking.example/gn3/app_webview/gn_lanredor_interstitial/montly_subscription/index.html?price={0}";
    }
}
