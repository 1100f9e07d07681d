using System;
using System.Threading.Tasks;
using CyleRa.Checkout.Service;
using CyleRa.Social.ViewModels.ProfileScreen;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Model;

namespace CyleRa.Business.Services.ProfileScreen
{
    /// <summary>
    /// The membership badge of a profile: only the signed-in golfer's own VIP membership can be
    /// checked, so other golfers' profiles show none.
    /// </summary>
    public class SocialGeneralProviderService : ISocialGeneralProviderService
    {
        protected IAuthenticationService AuthService { get; }

        protected IVipAccountManager VipAccountManager { get; }

        public SocialGeneralProviderService(IAuthenticationService authService, IVipAccountManager vipAccountManager)
        {
            AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
            VipAccountManager = vipAccountManager ?? throw new ArgumentNullException(nameof(vipAccountManager));
        }

        public async Task<bool> IsSubscriptionActiveAsync(SocialProfile profile, bool isCurrentUser)
        {
            if (profile == null || !isCurrentUser || !await AuthService.IsAuthenticated()) return false;

            var userProfile = await AuthService.GetUserProfileAsync(false);
            var result = await VipAccountManager.HasActiveSubscription(userProfile?.EmailAddress);
            return result?.Data == true;
        }
    }
}
