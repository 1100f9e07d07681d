/*
 * Converts a PromoQuery to and from an Android Bundle so it can travel as intent extras. Each of
 * its four string fields is stored under a fixed key. ToBundle and ToPromoQuery must use the same
 * keys for the round trip to hold.
 */
using Android.OS;

using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Droid.PromotionView
{
    public static class PromoQueryBundleUtil
    {
        const string PAGE_TITLE_KEY = "PAGE_TITLE";
        const string CONTENT_URL_KEY = "CONTENT_URL";
        const string PRIMARY_ACTION_TITLE_KEY = "PRIMARY_ACTION_TITLE";
        const string PRIMARY_ACTION_URL_KEY = "PRIMARY_ACTION_URL";

        /// <summary>
        /// A null field is stored as a null string. A null promoQuery fails on the first property
        /// read.
        /// </summary>
        public static Bundle ToBundle(this PromoQuery promoQuery)
        {
            var result = new Bundle();
            result.PutString(PAGE_TITLE_KEY, promoQuery.PageTitle);
            result.PutString(CONTENT_URL_KEY, promoQuery.ContentUrl);
            result.PutString(PRIMARY_ACTION_TITLE_KEY, promoQuery.PrimaryActionTitle);
            result.PutString(PRIMARY_ACTION_URL_KEY, promoQuery.PrimaryActionUrl);

            return result;
        }

        /// <summary>
        /// A key missing from the bundle reads back as null, so an empty bundle passes null to each
        /// of the four builder setters.
        /// </summary>
        public static PromoQuery ToPromoQuery(this Bundle bundle)
        {
            return new PromoQuery.Builder()
                .SetPageTitle(bundle.GetString(PAGE_TITLE_KEY, default))
                .SetContentUrl(bundle.GetString(CONTENT_URL_KEY, default))
                .SetPrimaryActionTitle(bundle.GetString(PRIMARY_ACTION_TITLE_KEY, default))
                .SetPrimaryActionUrl(bundle.GetString(PRIMARY_ACTION_URL_KEY, default))
                .Build();
        }
    }
}
