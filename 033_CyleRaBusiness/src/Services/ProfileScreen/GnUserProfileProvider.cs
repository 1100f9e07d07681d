using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Services;

namespace CyleRa.Business.Services.ProfileScreen
{
    /// <summary>
    /// The signed-in golfer's customer id (the profile Guid); null when nobody is signed in.
    /// </summary>
    public class GnUserProfileProvider : IGnUserProfileProvider
    {
        protected IAuthenticationService AuthService { get; }

        public GnUserProfileProvider(IAuthenticationService authService)
        {
            AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
        }

        public async Task<string> GetGnUserIdAsync()
        {
            if (!await AuthService.IsAuthenticated()) return null;

            var userProfile = await AuthService.GetUserProfileAsync(false);
            return userProfile?.Guid;
        }
    }
}
