/*
 * Refit interface whose GET on the rate-tag lookup path returns the tag list cached by
 * CyleRaRateTagService.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;
using Refit;

namespace CyleRa.Mobile.Service.TeeTimeRateTag
{
    public interface ICyleRaRateTagApi
    {
        [Get("/rest/lookups/rate-tags")]
        Task<IEnumerable<RateTag>> GetRateTags();
    }
}
