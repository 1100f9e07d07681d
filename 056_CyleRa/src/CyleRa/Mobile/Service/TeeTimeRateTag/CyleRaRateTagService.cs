/*
 * Fetches rate tags from the API once, keeps them in a code-keyed dictionary and turns lists of
 * codes into tag objects. GetRateTagsAsync fills the cache on its first call and returns it
 * afterwards, and MapRateTagsAsync resolves codes against it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.Concurrent;

using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Mobile.Service.TeeTimeRateTag
{
    public class CyleRaRateTagService
    {
        private IDictionary<string, RateTag> rateTagCache = null;

        public ICyleRaRateTagApi RateTagApi { get; set; }

        public CyleRaRateTagService(ICyleRaRateTagApi rateTagApi)
        {
            this.RateTagApi = rateTagApi;
        }

        public static IDictionary<string, RateTag> ConvertToCodeLookup(IEnumerable<RateTag> rateTags)
        {
            IDictionary<string, RateTag> map = new ConcurrentDictionary<string, RateTag>();
            foreach (var rateTag in rateTags)
            {
                // Add throws if two tags share a code, so one duplicate code fails the whole load.
                map.Add(rateTag.Code, rateTag);
            }
            return map;
        }

        public async Task<IDictionary<string, RateTag>> GetRateTagsAsync()
        {
            // Once set, the cache is never refreshed for the lifetime of this instance.
            if (rateTagCache == null)
            {
                IEnumerable<RateTag> rateTags = await RateTagApi.GetRateTags();
                rateTagCache = ConvertToCodeLookup(rateTags);
            }

            return rateTagCache;
        }

        public async Task<IEnumerable<RateTag>> MapRateTagsAsync(IEnumerable<string> rateTagCodes)
        {
            var map = await this.GetRateTagsAsync();
            // A null code list returns null. Unknown codes become null and are filtered out, so
            // codes ["A","X"] with only A cached yield [A]. The query runs lazily when enumerated.
            return rateTagCodes?.Select(c => { RateTag rateTag; map.TryGetValue(c, out rateTag); return rateTag; }).Where(r => r != null);
        }
    }
}
