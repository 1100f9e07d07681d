/*
 * A Refit interface with one GET call that returns the list of charity configurations.
 */
using CyleRa.Business.Services.AppConfig;
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;
using RefitInternalGenerated;

namespace CyleRa.Business.Services.CharityDonation.Refit.Refit
{
    public interface ICharityConfigProviderRefit
    {
        [Get("/api/charity")]
        Task<IEnumerable<CharityConfig>> GetCharitiesConfigsAsync();
    }
}
