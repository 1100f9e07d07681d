/*
 * Feature entry whose visibility follows the user's sign-in state, with the authentication service
 * looked up through the locator on each access.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Business.Features
{
    public class GnFeatureItemAuthRequired : GnFeatureItemBase
    {
        protected IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();

        /// <summary>
        /// Passes a null id, so the base derives Id from index, type and zone.
        /// </summary>
        public GnFeatureItemAuthRequired(int index, GnFeatureType type, GnFeatureZone zone, string title = "",
            bool isTagRestricted = false, List<string> restrictedTags = null) :
            base(index, type, zone, title, null, isTagRestricted, restrictedTags)
        {
        }

        public override async Task<bool> IsActiveAsync()
        {
            return await AuthenticationService?.IsAuthenticated();
        }
    }
}
