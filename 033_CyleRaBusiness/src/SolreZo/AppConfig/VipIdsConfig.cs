/*
 * Ids and product definitions for the VIP membership offers. There are top-level product, price
 * and type ids, plus four MembershipProduct entries. Each entry is built with an object
 * initializer that also sets the inherited VipProduct members. In every entry, the sidecart text
 * and the presentation address carry a {0} slot for the price.
 */
using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class VipIdsConfig
    {
        /// <summary>
        /// This is the same value as LanreDorPlus.ProductId.
        /// </summary>
        [DataMember]
        public int ProductId = 37;

        /// <summary>
        /// This is the same value as LanreDorPlus.ProductPriceId.
        /// </summary>
        [DataMember]
        public int ProductPriceId = 65;

        /// <summary>
        /// The ids here are literals repeated in the top-level ProductId, ProductPriceId and
        /// ProductTypeId fields, so the two places must be kept in step by hand.
        /// ShortSubDescriptionText is empty here, unlike in the other three entries.
        /// </summary>
        [DataMember]
        public MembershipProduct LanreDorPlus = new MembershipProduct()
        {
            Enabled = true,
            ProductTypeId = 9,
            ProductId = 37,
            ProductPriceId = 65,
            ProductSidecartDetails = @"Take your game to the next level with a LANREDOR+ membership for {0}. Enjoy benefits including waived booking fees, exclusive video, $250 in Hot Deals tee times, world-class instruction, travel credit and more!",
            ProductPresentationUrl =
                @"http://apps.teebooking.example/gn3/app_webview/gn_lanredor_interstitial/plus_subscription/index.html?price={0}",
            UseRenewalPrice = false,
            ShortDescriptionText = "LANREDOR+ Membership",
            ShortSubDescriptionText = string.Empty
        };

        /// <summary>
        /// Type 9 matches the ProductTypeId set in each of the four products.
        /// </summary>
        [DataMember]
        public int ProductTypeId = 9;

        /// <summary>
        /// Differs from the annual entry below in its sidecart copy, presentation page and short
        /// description. UseRenewalPrice is false in all four entries.
        /// </summary>
        [DataMember]
        public MembershipProduct LanreDorMonthly = new MembershipProduct()
        {
            Enabled = true,
            ProductTypeId = 9,
            ProductId = 36,
            ProductPriceId = 64,
            ProductSidecartDetails = @"Add LANREDOR to my purchase for just {0} a month so I can get one free Hot Deals tee time a month, world-class instruction, travel tips, credit at popular resorts and more!",
            ProductPresentationUrl =
                @"http://apps.teebooking.example/gn3/app_webview/gn_lanredor_interstitial/montly_subscription/index.html?price={0}",
            UseRenewalPrice = false,
            ShortDescriptionText = "LANREDOR Monthly",
            ShortSubDescriptionText = "Membership"
        };

        /// <summary>
        /// The annual sidecart text names a yearly price through {0}, and its presentation page is
        /// the annual one.
        /// </summary>
        [DataMember]
        public MembershipProduct LanreDorAnnual = new MembershipProduct()
        {
            Enabled = true,
            ProductTypeId = 9,
            ProductId = 36,
            ProductPriceId = 64,
            ProductSidecartDetails = @"Add LANREDOR to my purchase for just {0} a year so I can get $250 in Hot Deals tee times, world -class instruction, travel tips, credit at popular resorts and more!",
            ProductPresentationUrl =
                @"http://apps.teebooking.example/gn3/app_webview/gn_lanredor_interstitial/annual_subscription/index.html?price={0}",
            UseRenewalPrice = false,
            ShortDescriptionText = "LANREDOR Annual",
            ShortSubDescriptionText = "Membership"
        };

        /// <summary>
        /// Uses price id 66 with the upgrade presentation page; its sidecart text offers a move up
        /// to the plus tier.
        /// </summary>
        [DataMember]
        public MembershipProduct LanreDorUpgrade = new MembershipProduct()
        {
            Enabled = true,
            ProductTypeId = 9,
            ProductId = 36,
            ProductPriceId = 66,
            ProductSidecartDetails = @"Upgrade to LANREDOR+ for just {0} and enjoy every LANREDOR benefit plus waived booking fees on every round, cancellation protection, bonus rewards and more.",
            ProductPresentationUrl =
                @"http://apps.teebooking.example/gn3/app_webview/gn_lanredor_interstitial/upgrade_subscription/index.html?price={0}",
            UseRenewalPrice = false,
            ShortDescriptionText = "LANREDOR Upgrade",
            ShortSubDescriptionText = "Membership"
        };
    }
}
