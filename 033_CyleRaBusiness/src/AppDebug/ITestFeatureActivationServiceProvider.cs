/*
 * Gives a test feature screen an authentication service and a feature service through two
 * read-only properties.
 */
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Business.Services.Features;

namespace CyleRa.Business.AppDebug
{
    public interface ITestFeatureActivationServiceProvider
    {
        IAuthenticationService AuthService { get; }

        IFeatureService FeatureService { get; }
    }
}
