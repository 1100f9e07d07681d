/*
 * Exposes the first-listed countries, copied lazily from InternationalConstant.FirstCountries into
 * an array on first access and reused on later reads.
 */
using System.Linq;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Model;

namespace CyleRa.Business.AppConfig
{
    public class DefaultCountryService : IDefaultCountryService
    {
        protected IStringLocalizerService LocalizerService => Locator.Get<IStringLocalizerService>();

        protected string[] firstCountries;
        public string[] FirstCountries => firstCountries ?? (firstCountries = InternationalConstant.FirstCountries.ToArray());
    }
}
