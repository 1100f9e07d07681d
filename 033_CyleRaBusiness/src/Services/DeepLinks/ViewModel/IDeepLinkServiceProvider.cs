/*
 * Bundles the deep-link, feature, authentication and tee-time filter services behind read-only
 * properties, so a consumer can take one dependency instead of four.
 */
using CyleRa.Business.Services.Features;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.TeetimesResult.Providers;

namespace CyleRa.Business.Services.DeepLinks.ViewModel
{
    public interface IDeepLinkServiceProvider
    {
        IDeepLinkService DeepLinkService { get; }

        IFeatureService FeatureService { get; }

        IAuthenticationService AuthenticationService { get; }

        ITeetimesFiltersProvider FiltersProvider { get; }
    }
}
