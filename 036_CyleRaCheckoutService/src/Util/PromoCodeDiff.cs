/*
 * Holds the result of a promo-code change: the original and query strings, the codes to display,
 * and the codes added or removed. AppliedCount derives how many displayed codes count as applied.
 */
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Checkout.Service.Util
{
    public class PromoCodeDiff
    {
        public readonly string Original;
        public readonly string Query;

        public IList<string> DisplayPromoCodes { get; internal set; }
        public string Added { get; set; }
        public IList<string> Removed { get; set; } = new List<string>();

        /// <summary>
        /// Subtracts each Removed code still displayed, plus Added if displayed, from DisplayCount;
        /// e.g. display [A,B,C], Removed [B], Added C gives 3-1-1=1.
        /// </summary>
        public int AppliedCount
        {
            get
            {
                var count = DisplayCount;
                // A positive count means DisplayPromoCodes is non-null here, since DisplayCount is
                // 0 when the list is null.
                if (count > 0)
                {
                    foreach (var pc in Removed)
                    {
                        if (DisplayPromoCodes.Contains(pc))
                        {
                            count--;
                        }
                    }

                    if (DisplayPromoCodes.Contains(Added))
                    {
                        count--;
                    }
                }
                return count;
            }
        }

        public int DisplayCount => DisplayPromoCodes?.Count ?? 0;

        public PromoCodeDiff(string original, string query = "")
        {
            Original = original;
            Query = query;
        }
    }
}
