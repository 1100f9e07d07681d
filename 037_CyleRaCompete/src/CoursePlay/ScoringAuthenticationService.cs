/*
 * Subclass of the shared authentication service that adds no behavior of its own and only passes
 * its cache and API providers to the base constructor.
 */
using Cylera.Mobile.Services.Authentication.Providers;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Compete.CoursePlay
{
    public class ScoringAuthenticationService : AuthenticationService
    {
         public ScoringAuthenticationService(IAuthenticationCacheProvider cache, IAuthenticationApiProvider api)
            :base(cache, api)
        {
        }
    }
}
