/*
 * Declares a facility-filter cache that inserts entries and returns all cached FacilityFilter
 * entries, plus a holder for a booking-engine welcome message.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace CyleRa.Business.TeetimesResult
{
    public interface ITeetimesAdditionalData
    {
        string BookingEngineWelcomeMessage { get; set; }
    }

    public interface IFacilitiesCache
    {
        Task InsertAsync(IEnumerable<FacilityFilter> facilities);

        Task<IEnumerable<FacilityFilter>> GetAllAsync();
    }
}
