using System.Collections.Generic;
using System.Linq;
using Cylera.Mobile.Services.Authentication.ViewModels;
using CyleRa.Mobile.GeoData.Model;

namespace CyleRa.Compete.Util
{
    public static class CountryLocaleUtil
    {
        /// <summary>
        /// Moves the primary-market countries (the authentication module's first countries) to the
        /// top in that order; the others keep their order after them.
        /// </summary>
        public static void SortPrimaryMarketCountries(ref IEnumerable<Country> countries)
        {
            if (countries == null) return;

            var primaryMarkets = AuthenticationModuleResource.FirstCountries.ToList();
            var list = countries.ToList();
            countries = list
                .Where(x => primaryMarkets.Contains(x.Code))
                .OrderBy(x => primaryMarkets.IndexOf(x.Code))
                .Concat(list.Where(x => !primaryMarkets.Contains(x.Code)))
                .ToList();
        }
    }
}
