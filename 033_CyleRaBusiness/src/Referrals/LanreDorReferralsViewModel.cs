/*
 * Builds the referral page URL from config by putting the channel id in place of its placeholder.
 * It then checks sign-in, collects the user's email and API token, and gives the view manager a
 * form-encoded POST request to open. Failures split into two paths, and both clear the busy state
 * first. Not being signed in leads to a login prompt. Any other exception goes to the view
 * manager's error handler. LoadWebPage must run before the request is built, because it sets
 * LanreDorReferralUrl. ShowVipLandingPage routes later in-page navigations, gated by the two
 * public flags.
 */
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.TeetimesResult.ViewModels.ViewModels.WriteReviews;
using SolreZo.AppConfig;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Model;


namespace CyleRa.Business.Referrals
{
    /// <summary>
    /// Opens the LanreDor referral page as a signed-in POST. Navigation inside that page is routed
    /// to the VIP landing or FAQ views.
    /// </summary>
    public class LanreDorReferralsViewModel
    {
        protected ILanreDorReferralsViewManager viewManager;
        public static CyleRaConfig Configs => AppConfigService.Configs;
        protected IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        
        public string LanreDorReferralUrl { get; protected set; }
        
        /// <summary>
        /// Set the first time the subscribe URL opens the VIP landing. It blocks both routes in
        /// ShowVipLandingPage from then on.
        /// </summary>
        public bool vipPageLoaded = false;
        /// <summary>
        /// Both routes in ShowVipLandingPage require this flag to be true. This class never sets
        /// it, so whoever owns the web view must set it.
        /// </summary>
        public bool pageLoaded = false;
        public LanreDorReferralsViewModel(ILanreDorReferralsViewManager view)
        {
            // A null view is rejected here, so every later use of viewManager can skip a null
            // check.
            viewManager = view ?? throw new System.ArgumentNullException(nameof(view));
        }

        public virtual void LoadWebPage()
        {
            string url = Configs.VipUrls.LanreDorReferralUrl;
            // Every "{channelid}" is replaced, ignoring case. For example, with channel 12,
            // "…?c={ChannelId}" becomes "…?c=12".
            LanreDorReferralUrl = Regex.Replace(url, "{channelid}", AppEnvironment.ChannelId.ToString(), RegexOptions.IgnoreCase);
            // Busy is shown before the load starts. LoadRequestAsync is async void, so this method
            // returns at once. Busy is cleared here only on failure; on success the view is left
            // to clear it.
            IsBusy(true);
            LoadRequestAsync();
        }

        /// <summary>
        /// There is no task for callers to await, so every exception must be caught inside this
        /// method.
        /// </summary>
        protected virtual async void LoadRequestAsync()
        {
            try
            {
                bool isAuthenticated = await AuthenticationService.IsAuthenticated();
                // Throwing sends the unauthenticated case to its own catch, which clears busy and
                // asks the user to log in.
                if (!isAuthenticated) { throw new AuthenticationNeededException(); }

                UserProfile user = await AuthenticationService.GetUserProfileAsync();
                // If the profile is null, the email is null.
                string email = user?.EmailAddress;

                var userToken = await AuthenticationService.GetUserApiTokenAsync();

                // Only leading and trailing double quotes are removed; "\"abc\"" becomes abc. A
                // null token object throws, and the general catch hands that to OnError.
                string token = userToken.Value.Trim(new[] { '"' });

                // ReviewSetup only collects the values that the headers and body below read back.
                ReviewSetup setup = new ReviewSetup
                {
                    WebUrl = LanreDorReferralUrl,
                    ApiUser = ApiCredentialConstants.Username,
                    ApiPassword = ApiCredentialConstants.Password,
                    CustomerToken = token,
                    EmailAddress = email,
                    Timeout = 300
                };

                // The API credentials go in request headers. The body is sent form-encoded.
                var headers = new Dictionary<string, string>()
                {
                    { "Content-Type", "application/x-www-form-urlencoded"},
                    { "UserName", setup.ApiUser },
                    { "Password", setup.ApiPassword }
                };

                // Each field value is URL-encoded on its own. For example, Timeout is sent as
                // "300".
                var body = new Dictionary<string, string>()
                {
                    { "CustomerToken", System.Net.WebUtility.UrlEncode(setup.CustomerToken) },
                    { "EmailAddress", System.Net.WebUtility.UrlEncode(setup.EmailAddress) },
                    { "Timeout", System.Net.WebUtility.UrlEncode(setup.Timeout.ToString()) }
                };

                // The list is empty, so no scripts are injected into the page.
                var scripts = new List<string>() { };

                var request = new ReviewWebRequest(setup.WebUrl, "POST", headers, body, scripts);
                // The view manager is called only through the UI-thread helper. IsBusy and OnError
                // follow the same rule.
                InvokeActionOnUIThread(() => viewManager.OpenWebPage(request));
            }
            catch (AuthenticationNeededException)
            {
                IsBusy(false);
                OnAuthenticationNeeded();
            }
            catch (System.Exception ex)
            {
                IsBusy(false);
                InvokeActionOnUIThread(() => viewManager.OnError(ex));
            }
        }

        protected virtual void OnAuthenticationNeeded()
        {
            string logInPopUpMessageText = "Log in to learn more about LanreDor Referrals";
            string loginText = "Log in";

            InvokeActionOnUIThread(() => viewManager.OnAuthenticationNeeded(logInPopUpMessageText, loginText));
        }

        protected virtual void IsBusy(bool isBusy)
        {
            InvokeActionOnUIThread(() => viewManager.IsBusy(isBusy));
        }

        protected virtual void InvokeActionOnUIThread(System.Action action)
        {
            viewManager.InvokeActionOnUIThread(action);
        }

        /// <summary>
        /// Contains matches the path anywhere in the URL, including the query string. The subscribe
        /// check runs first. The FAQ route does not set vipPageLoaded, so it can fire on every
        /// matching navigation.
        /// </summary>
        public virtual void ShowVipLandingPage(string url)
        {
            if(!vipPageLoaded && pageLoaded && url.Contains("/memberships/subscribe"))
            {
                // The flag is set before parsing. If the product ids fail to parse, the landing is
                // still never tried again.
                vipPageLoaded = true;

                string productIds = Configs.VipUrls.GpReferralProductIds;
                string productLandingPageUrl = Configs.VipUrls.GpReferralLandingPageUrl;
                string productLandingPageTitle = Configs.Vip.WebRedirectTitle;
                string primaryActionTitle = Configs.VipUrls.GpReferralLandingPageActionButtonTitle;
                
                // If the configured product ids don't parse, nothing is shown.
                if (Services.DeepLinks.VipProductQuery.TryParseProductIds(productIds, out var productQueryParameters))
                {
                    var query = new Services.DeepLinks.VipLandingQuery.Builder()
                                    .SetProductTypeId(productQueryParameters.productTypeId)
                                    .SetProductId(productQueryParameters.productId)
                                    .SetProductPriceId(productQueryParameters.productPriceId)
                                    .SetProductPageUrl(productLandingPageUrl)
                                    .SetProductPageTitle(productLandingPageTitle)
                                    .SetPrimaryActionTitle(primaryActionTitle)
                                    .Build();

                    InvokeActionOnUIThread(() => viewManager.ShowVipLanding(query));
                }
            }
            else if(!vipPageLoaded && pageLoaded && url.Contains("/referral/faqs"))
            {
                // The FAQ URL is passed on unchanged.
                InvokeActionOnUIThread(() => viewManager.OpenFAQWebsite(url));
            }
        }
    }
}
