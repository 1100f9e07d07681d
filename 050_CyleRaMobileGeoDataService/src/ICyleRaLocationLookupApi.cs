using CyleRa.Mobile.GeoData.Model;
using System.Threading.Tasks;
using Refit;

namespace CyleRa.Mobile.GeoData.Service
{
    /// <summary>
    /// The service treats a null or empty array as no data, and does not cache it.
    /// </summary>
    public interface ICyleRaLocationLookupApi
    {
        /// <summary>
        /// Fetch a list of countries from the service.
        /// </summary>
        /// <returns>A list of Countries.</returns>
        [Get("/rest/countries")]
        Task<Country[]> GetAllCountries();

        /// <summary>
        /// Fetch a list of states by country from the service. 
        /// </summary>
        /// <param name="countrycode">Country name, code, or two letter abbreviation.</param>
        /// <returns>A list of StateProvinces.</returns>
        [Get("/rest/countries/{countrycode}/states")]
        Task<StateProvince[]> GetStatesByCountryCode(string countrycode);
    }
}
