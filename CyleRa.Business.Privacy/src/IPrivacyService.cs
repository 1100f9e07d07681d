using System;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Business.Privacy
{
    /// <summary>
    /// The consent manager: the consent given per category and the keys its SDK stores under.
    /// </summary>
    public interface IPrivacyService
    {
        /// <summary>Where the consent SDK keeps its downloaded data.</summary>
        const string StorageLocation = "cdn.consent.example";

        /// <summary>Keys of the privacy strings the SDK leaves in the default shared preferences.</summary>
        const string USPrivacyKey = "IABUSPrivacy_String";
        const string GPPStringKey = "IABGPP_HDR_GppString";
        const string GPPIdKey = "IABGPP_GppSID";

        /// <summary>Markers of the region template the SDK answers with.</summary>
        const string CCPAKey = "CCPA";
        const string GDPRKey = "GDPR";

        /// <summary>Categories whose consent changes are broadcast under their own id.</summary>
        const string GdprCategoryKey = "4";
        const string CCPACategoryKey = "SALE";
        const string ContentSelectionCategoryKey = "6";

        List<string> CategoryIDs { get; set; }

        /// <summary>-1 while the consent of the category is unknown.</summary>
        int GetCategoryConsent(string key);

        /// <summary>
        /// The URL with the known consent of each category added to its query
        /// (consent=1:1,4:0); unchanged when no category's consent is known.
        /// </summary>
        string GetQueryConsentString(string url, List<string> categoryIds)
        {
            var known = (categoryIds ?? new List<string>())
                .Select(id => (id, consent: GetCategoryConsent(id)))
                .Where(c => c.consent >= 0)
                .Select(c => c.id + ":" + c.consent)
                .ToList();

            if (string.IsNullOrEmpty(url) || known.Count == 0)
            {
                return url;
            }

            var separator = url.Contains('?') ? "&" : "?";
            return url + separator + "consent=" + Uri.EscapeDataString(string.Join(",", known));
        }
    }

    /// <summary>
    /// Outcome of starting the consent SDK.
    /// </summary>
    public class IntializeSuccess
    {
        public bool Success { get; set; }

        public bool ShowBanner { get; set; }
    }
}
