/*
 * Supplies the country codes to list first, creating the array on first read and returning that
 * same array afterwards.
 */
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Compete.Services.Authentication.Services
{
    public class DefaultCountryService : IDefaultCountryService
    {
        protected string[] firstCountries;
        public string[] FirstCountries => firstCountries ?? (firstCountries = new[] { "US", "ENG", "IE", "NIR", "SCT", "WLS" });
    }
}
