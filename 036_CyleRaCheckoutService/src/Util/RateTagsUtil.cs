/*
 * Turns rate tag codes into rate tags through the rate tag service and drops tags coded ci or wr.
 * It then adds a tag titled from the transportation type and passes every title through
 * ToLocalBrand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Mobile.Models;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Service.TeeTimeRateTag;
using Cylera.Mobile.Services.Common.Resources;

namespace CyleRa.Checkout.Service.Util
{
    public static class RateTagsUtil
    {
        public static async Task<IList<RateTag>> ToRateTagsAsync(this CyleRaRateTagService rateTagService,
            string[] rateTagCodes, TeeTimeRateTransportationType? transportation)
        {
            // Null or empty codes return null rather than an empty list, so callers must handle
            // both results.
            var isValid = rateTagCodes?.Length > 0;
            if (!isValid)
            {
                return null;
            }

            var s = await rateTagService.MapRateTagsAsync(rateTagCodes);
            var rateTags = s?.ToList() ?? new List<RateTag>();
            var codes = new[]{"ci", "wr"};
            // Codes are trimmed and compared ignoring case, so " CI " is removed as well.
            rateTags?.RemoveAll(tag => codes.Any(c => c?.Equals(tag?.Code?.Trim(), StringComparison.OrdinalIgnoreCase) == true));

            // The transportation tag carries only a Title, and the loop below rebrands it like the
            // mapped tags.
            var title = transportation?.GetText();
            if (!string.IsNullOrWhiteSpace(title))
            {
                // A null result from the mapping service is treated as an empty list.
                rateTags.Add(new RateTag {Title = title});
            }

            foreach (var rt in rateTags)
            {
                rt.Title = ModuleResources.ToLocalBrand(rt.Title);
            }

            return rateTags;
        }
    }
}
