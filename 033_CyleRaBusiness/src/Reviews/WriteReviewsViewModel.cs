/*
 * Gives the base review view model its ReviewSetup. It checks sign-in, fetches the user's email
 * and a guest token for that email, and builds the review URL from configured format strings. A
 * user who is not signed in causes AuthenticationNeededException. A failed token call throws
 * through ThrowException. Both exceptions reach the caller of LoadReviewSetupAsync.
 */
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.WriteReviews;
using SolreZo.AppConfig;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Business.Services.AppConfig;
using Cylera.Mobile.Services.Common.Resources;

namespace CyleRa.Business.Reviews
{
    public class WriteReviewsViewModel : BaseWriteReviewsViewModel
    {
        protected IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();

        /// <summary>
        /// Null when no app config is loaded.
        /// </summary>
        public static ReviewsConfig Configs => AppConfigService.Configs?.Reviews;

        protected override IFacilityApiProvider FacilityApiProvider => Locator.Get<IFacilityApiProvider>();

        public WriteReviewsViewModel(IWriteReviewsViewManager viewManager, WriteReviewServiceInfo info) 
            : base(viewManager, info)
        {
        }

        protected override async Task<ReviewSetup> LoadReviewSetupAsync()
        {
            bool isAuthenticated = await AuthenticationService.IsAuthenticated();
            if (!isAuthenticated) { throw new AuthenticationNeededException(); }

            UserProfile user = await AuthenticationService.GetUserProfileAsync();
            string email = user.EmailAddress;

            // The signed-in golfer's address always has an account, so the token is asked with force.
            var guestToken = await AuthenticationService.GetGuestTokenAsync(email, true);
            guestToken.ThrowException();

            // Only surrounding double quotes are removed from the token value.
            string token = guestToken.Result.Value.Trim(new[] { '"' });

            string reviewUrl = Configs.SubReviewUrlDroid;
            // Anything other than true, including null, sends '0'.
            char verifiedPurchaser = info.VerifiedPurchaser == true ? '1' : '0';
            // The inner URL is formatted with facility id, review id and the flag. It is then
            // URL-encoded as a whole, so it fits into BaseReviewUrl's {0} as one value. For
            // example, facility 12, review 7 and a verified purchaser give "…12…7…1" before
            // encoding.
            reviewUrl = System.Net.WebUtility.UrlEncode(string.Format(reviewUrl, info.FacilityId, info.ReviewId,verifiedPurchaser));

            string webUrl = string.Format(Configs.BaseReviewUrl, reviewUrl);

            // The hide lists and script switch come straight from config.
            var setup = new ReviewSetup
            {
                WebUrl = webUrl,
                ApiUser = ApiCredentialConstants.Username,
                ApiPassword = ApiCredentialConstants.Password,
                CustomerToken = token,
                EmailAddress = email,
                Timeout = 300,
                HideElementsByClassName = Configs.HideElementsByClassName,
                HideElementsByIds = Configs.HideElementsByIds,
                IsScriptEnabled = Configs.IsScriptEnabled
            };

            return setup;
        }
    }
}
