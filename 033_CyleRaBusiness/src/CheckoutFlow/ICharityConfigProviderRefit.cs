/*
 * Refit interface that fetches the charity mapping JSON file with a GET and deserializes it into
 * CharityConfig entries.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;

namespace CyleRa.Business.CheckoutFlow
{
    [Preserve]
    [Headers("Accept: application/json")]
    public interface ICharityConfigProviderRefit
    {
        [Get("/charities.mapping.json")]
        Task<IEnumerable<CharityConfig>> GetCharitiesConfigsAsync();
    }
}
