using CyleRa.Business;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Business.Services.DeepLinks.ViewModel;
using CyleRa.Business.Services.Features;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.TeetimesResult.Providers;

namespace CyleRa.Droid
{
    /// <summary>
    /// The services the deep-link view model uses, as the modules registered them.
    /// </summary>
    public class DeepLinkServiceProvider : IDeepLinkServiceProvider
    {
        public IDeepLinkService DeepLinkService => Locator.Get<IDeepLinkService>();

        public IFeatureService FeatureService => Locator.Get<IFeatureService>();

        public IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();

        public ITeetimesFiltersProvider FiltersProvider => Locator.Get<ITeetimesFiltersProvider>();
    }
}
