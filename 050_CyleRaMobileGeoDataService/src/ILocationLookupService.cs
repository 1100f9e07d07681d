/*
 * Declares lookups for countries and their states, each returning a pass/fail object holding
 * either the data or the caught exception.
 */
using CyleRa.Mobile.GeoData.Model;
using CyleRa.Mobile.GeoData.Service.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Mobile.GeoData.Service
{
    public interface ILocationLookupService
    {
        bool IsLoading();

        /// <summary>
        /// filterCountries also sets the order when firstCountries is empty.
        /// </summary>
        Task<CountryPassFail> GetCountriesAsync(string cacheKey = "", IList<string> firstCountries = null, IList<string> filterCountries = null);

        Task<StateProvincePassFail> GetStateProvinceByCountryCodeAsync(string countryCode);
    }
}
