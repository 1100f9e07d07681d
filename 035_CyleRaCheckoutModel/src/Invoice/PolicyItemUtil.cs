/*
 * Orders, cleans and titles the policy items carried on a tee time invoice. ProcessPolicies copies
 * the invoice's items, drops those without details, sorts them by key with PolicyItemKeyOrder,
 * which ranks keys through NaturalOrder, and then rebrands each item's trimmed details. GetTitle
 * picks one of three title tables using the hot-deal flag and the range type, and it turns a key
 * that is not listed into capitalized words. The key constants match the dictionary keys, and
 * CheckoutPolicyKeys groups three of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.Resources;

namespace CyleRa.Checkout.Model.Invoice
{
    public static class PolicyItemUtil
    {
        /// <summary>
        /// Natural order for policy items.
        /// </summary>
        public static readonly IDictionary<string, int> NaturalOrder = new Dictionary<string, int>
        {
            {"TEE_TIME_NOTES", 0},
            {"CANCELLATION_POLICY", 1},
            {"TEE_TIME_POLICY", 2}
        };

        /// <summary>
        /// Puts the keys listed in NaturalOrder first, in their ranked order, and then sorts all
        /// other keys ordinally after them.
        /// </summary>
        public class PolicyItemKeyOrder : IComparer<string>
        {
            public int Compare(string x, string y)
            {
                // A key missing from NaturalOrder gets int.MaxValue, which places it after every
                // listed key.
                if (!NaturalOrder.TryGetValue(x, out var xOrder)) 
                    xOrder = int.MaxValue;

                if (!NaturalOrder.TryGetValue(y, out var yOrder)) 
                    yOrder = int.MaxValue;

                // With the shown ranks, both values are zero or above, so the subtraction cannot
                // overflow. For example, TEE_TIME_POLICY (2) against "ABC" (MaxValue) gives a
                // negative result, so the known key comes first. Two unknown keys tie at MaxValue
                // and fall back to an ordinal comparison.
                return xOrder == yOrder ? string.Compare(x, y, StringComparison.Ordinal) : xOrder - yOrder;
            }
        }

        public const string TEE_TIME_NOTES_KEY = "TEE_TIME_NOTES";
        public const string CANCELLATION_POLICY_KEY = "CANCELLATION_POLICY";
        public const string TEE_TIME_POLICY_KEY = "TEE_TIME_POLICY";
        public const string WORRY_FREE_POLICY = "WORRY_FREE_POLICY";

        /// <summary>
        /// One shared comparer instance; it holds no state, so reusing it is enough.
        /// </summary>
        private static readonly PolicyItemKeyOrder KeyOrder = new PolicyItemKeyOrder();

        /// <summary>
        /// Returns a new list, which is empty when the invoice or its PolicyItems is null. Items
        /// whose Details is null are dropped, and because OrderBy is stable, items with the same
        /// key keep their source order.
        /// </summary>
        public static IList<PolicyItem> ProcessPolicies(this TeeTimeInvoice invoice)
        {
            var policies = new List<PolicyItem>();

            if (invoice?.PolicyItems != null)
            {
                policies.AddRange(invoice.PolicyItems);

                policies = policies
                    .Where(x => x?.Details != null)
                    .OrderBy(i => i.Key, KeyOrder)
                    .Select(i => 
                    {
                        // Assigns the trimmed and rebranded text back onto the item, so the items
                        // taken from invoice.PolicyItems are the ones being changed.
                        i.Details = i.Details?.Trim()?.ToLocalBrand();
                        return i;
                    }).ToList();
            }

            return policies;
        }

        /// <summary>
        /// Default titles for policy items.
        /// </summary>
        public static readonly IDictionary<string, string> Titles = new Dictionary<string, string>
        {
            { "TEE_TIME_NOTES", "Tee Time Notes" },
            { "CANCELLATION_POLICY", "Tee Time Cancellation Policy" },
            { "TEE_TIME_POLICY", "Tee Time Policy" },
            { "WORRY_FREE_POLICY", "LanreDor+ Cancellation Policy" }
        };

        /// <summary>
        /// Only the cancellation and tee time policy titles go through ToLocalBrand, and this
        /// happens once, when the static field is initialized.
        /// </summary>
        public static readonly IDictionary<string, string> HotDealTitles = new Dictionary<string, string>
        {
            { "TEE_TIME_NOTES", "Tee Time Notes" },
            { "CANCELLATION_POLICY", "Hot Deals Tee Time Cancellation Policy".ToLocalBrand() },
            { "TEE_TIME_POLICY", "Hot Deals Tee Time Policy".ToLocalBrand() },
            { "WORRY_FREE_POLICY", "LanreDor+ Cancellation Policy" }
        };
        
        /// <summary>
        /// This table has no WORRY_FREE_POLICY entry, so for a TopGolf range that key gets the
        /// generated title "Worry Free Policy".
        /// </summary>
        public static readonly IDictionary<string, string> TitlesTopGolf = new Dictionary<string, string>
        {
            { "TEE_TIME_NOTES", "Bay Time Notes" },
            { "CANCELLATION_POLICY", "Standard Bay Time Cancellation Policy" },
            { "TEE_TIME_POLICY", "Bay Time Policy" },
        };

        /// <summary>
        /// TEE_TIME_NOTES is left out, so notes are not counted among these three checkout keys.
        /// </summary>
        public static readonly ISet<string> CheckoutPolicyKeys = 
            new HashSet<string> { TEE_TIME_POLICY_KEY, CANCELLATION_POLICY_KEY, WORRY_FREE_POLICY };


        /// <summary>
        /// The range check runs after the hot-deal check, so a TopGolf or SingleTopGolfRange range
        /// uses TitlesTopGolf even when isHotDeal is true.
        /// </summary>
        public static string GetTitle(string key, GolfRange golfRange, bool isHotDeal = false)
        {
            var titleDictionary = Titles;
            if (isHotDeal)
                titleDictionary = HotDealTitles;

            // if it's topgolf, override the title dict
            if (GolfRange.TopGolf == golfRange || GolfRange.SingleTopGolfRange == golfRange)
                titleDictionary = TitlesTopGolf;

            if (!titleDictionary.TryGetValue(key, out var title))
            {
                // Casing follows the current culture's rules, so the generated title can differ
                // between cultures.
                var info = CultureInfo.CurrentCulture.TextInfo;
                // Example: "LATE_ARRIVAL" splits into "LATE" and "ARRIVAL", each word keeps an
                // upper-case first letter and lowers the rest, and the result is "Late Arrival".
                var prettyKey = key
                    .Split('_')
                    .Select(s =>
                    {
                        // An empty segment, as produced by "A__B", stays empty, so the joined
                        // title has two spaces in it.
                        if (s.Length > 0)
                        {
                            s = info.ToUpper(s[0]) + (s.Length > 1 ? info.ToLower(s.Substring(1)) : "");
                        }
                        return s;
                    });

                return string.Join(" ", prettyKey);
            }

            return title;
        }
    }
}
