/*
 * Decides whether opening a deep link must first send the user through sign-in, by sorting link
 * kinds into those that need an account and those that do not.
 */
using Cylera.Mobile.Services.AuthenticationService;
using System.Threading.Tasks;

namespace CyleRa.Business.Services.DeepLinks.Util
{
    public static class DeepLinkAuthCheck
    {
        /// <summary>
        /// Returns true only when the kind is in the first group and the user is not signed in;
        /// ViewBookings with a signed-out user gives true, while Dashboard gives false with no auth
        /// check at all.
        /// </summary>
        public static async Task<bool> DeepLinkOpenRequiresAuthentication(DeepLink deepLink)
        {
            // Starts false, so every kind outside the first group, listed or not, reports that no
            // sign-in is needed.
            var authRequired = false;

            switch (deepLink.Kind)
            {
                case DeepLink.Type.FacilityDetailActionView:
                case DeepLink.Type.CheckoutDetailActionView:
                case DeepLink.Type.ViewAccountDetails:
                case DeepLink.Type.ViewBookings:
                case DeepLink.Type.FavoriteCourses:
                case DeepLink.Type.RateActivity:
                case DeepLink.Type.Courses:
                case DeepLink.Type.Teetimes:
                case DeepLink.Type.SmartPlayPayCheckIn:
                    // The authentication service is resolved and awaited only for these kinds, so
                    // other links return without that call.
                    var authService = Locator.Get<IAuthenticationService>();
                    var isAuthenticated = await authService.IsAuthenticated();
                    authRequired = !isAuthenticated;
                    break;
                // These cases only break, so they return the same false as the default branch
                // whatever the auth state.
                case DeepLink.Type.Dashboard:
                case DeepLink.Type.Complete:
                case DeepLink.Type.MobileAction:
                case DeepLink.Type.MobileActionLogin:
                case DeepLink.Type.RegisterForPush:
                case DeepLink.Type.ReviewActivity:
                case DeepLink.Type.FindTeeTimes:
                case DeepLink.Type.GolfNearMe:
                case DeepLink.Type.Create:
                case DeepLink.Type.Change:
                case DeepLink.Type.EWalletHistory:
                case DeepLink.Type.QrCode:
                case DeepLink.Type.SmartPlayPayClassic:
                case DeepLink.Type.Club:
                case DeepLink.Type.VipMembershipCheckout:
                case DeepLink.Type.VipMembershipAbout:
                case DeepLink.Type.VipMembershipHowItWorks:
                case DeepLink.Type.TopGolfCheckout:
                case DeepLink.Type.VipCancelMembership:
                    break;
                // Any kind not listed, including UnknownUrl, returns false, so a kind that should
                // require sign-in has to be added to the first group.
                case DeepLink.Type.UnknownUrl:
                default:
                    break;
            }

            return authRequired;
        }
    }
}
