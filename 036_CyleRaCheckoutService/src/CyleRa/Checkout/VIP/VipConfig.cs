/*
 * Holds process-wide VIP settings in mutable static state: which countries count, whether a popup
 * is enabled, and five fixed product records. The static constructor builds the products once.
 * GetVipProduct maps a VipProductType to one of four of them. The country arrays, popup flag and
 * backup URL all have public setters, so every reader sees whatever was assigned last.
 */
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.VIP
{
    public static class VipConfig
    {
        /// <summary>
        /// The defaults are US for FirstCountries and US plus CA for SupportedCountries; assigning
        /// a new array replaces the list for all readers.
        /// </summary>
        public static string[] FirstCountries { get; set; } = new string[] { "US" };
        public static string[] SupportedCountries { get; set; } = new string[] { "US", "CA" };
        public static bool IsPopupEnabled { get; set; } = true;
        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        public static string InterstitialBackUpUrl { get; set; }

        /// <summary>
        /// The property initializers above run before this body, and all of it runs once, before
        /// any static member is first used.
        /// </summary>
        static VipConfig()
        {
            // Default and LanreDorAnnual share the same type, product and price ids; only Default
            // carries a landing page URL.
            Default = new VipProduct
            {
                ProductTypeId = 9,
                ProductId = 42,
                ProductPriceId = 140,
                ProductPageUrl = "http://apps.landing.example/membership/landing-page.html"
            };

            // Monthly shares ProductId 36 with Upgrade but has a different price id, 599 against
            // 64. "${FormulaResult}" sits in a plain, non-interpolated string, so it stays literal
            // text for a consumer to replace.
            LanreDorMonthly = new VipProduct
            {
                ProductTypeId = 9,
                ProductId = 36,
                ProductPriceId = 599,
                ProductSidecartDetails = "Add a one-year membership to your cart now and receive ${FormulaResult} off of your tee time booking today! Plus, you'll get a full year of savings including waived booking fees, monthly tee time credits, and cancellation protection on up to 10 bookings every year."
            };

            LanreDorAnnual = new VipProduct
            {
                ProductTypeId = 9,
                ProductId = 42,
                ProductPriceId = 140,
                ProductSidecartDetails = "Add a 7-day free trial of the LanreDor+ annual membership. Receive waived booking fees on 10 bookings each year, $10 anytime monthly tee time credits, cancellation protection on up to 10 bookings, unlimited streaming of LanreDor originals and instruction, plus more!"
            };

            // The details contain HTML tags, so the consumer must render them as markup for them
            // to display as intended.
            LanreDorPlus = new VipProduct
            {
                ProductTypeId = 9,
                ProductId = 41,
                ProductPriceId = 153,
                ProductSidecartDetails = "Add a 7-day free trial of the LanreDor+VIP annual membership. Receive unlimited waived booking fees, $10 anytime monthly tee time credits, cancellation protection on up to 25 bookings, unlimited streaming of LanreDor originals and instruction, plus more!<br><br><small>At the end of the 7-day trial, your LanreDor+VIP membership will begin and you will be charged $199 (plus any applicable taxes) for the first year, and automatically renew on a yearly basis where you will be charged the applicable annual rate ($199), plus any applicable taxes. T&Cs apply.</small>"
            };

            // "{0}" is a composite-format placeholder, filled by string.Format or a similar call
            // with the upgrade price.
            LanreDorUpgrade = new VipProduct
            {
                ProductTypeId = 9,
                ProductId = 36,
                ProductPriceId = 64,
                ProductSidecartDetails = "Upgrade to LanreDor+ for just {0} and enjoy waived booking fees on 10 bookings each year, $10 anytime monthly tee time credits, cancellation protection on up to 10 bookings, unlimited streaming of LanreDor originals and instruction, plus more!"
            };
        }

        /// <summary>
        /// The private setters are only assigned in the static constructor, so these products are
        /// fixed once the type is initialized.
        /// </summary>
        public static VipProduct Default { get; private set; }
        public static VipProduct LanreDorMonthly { get; private set; }
        public static VipProduct LanreDorAnnual { get; private set; }
        public static VipProduct LanreDorPlus { get; private set; }
        public static VipProduct LanreDorUpgrade { get; private set; }

        /// <summary>
        /// Default is never returned here; VipProductType.None and any unlisted value give null,
        /// which callers must handle.
        /// </summary>
        public static VipProduct GetVipProduct(VipProductType type)
        {
            switch (type)
            {
                case VipProductType.LanreDorMonthly:
                    return LanreDorMonthly;
                case VipProductType.LanreDorAnnual:
                    return LanreDorAnnual;
                case VipProductType.LanreDorPlus:
                    return LanreDorPlus;
                case VipProductType.LanreDorUpgrade:
                    return LanreDorUpgrade;
                default:
                    return null;
            }
        }
    }
}
