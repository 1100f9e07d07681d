/*
 * Decides where the VIP entry screen sends the user. Initialize runs OnInitialize in the
 * background. It marks the view busy, checks sign-in and VIP status, then shows settings for a
 * signed-in VIP or the TargetVipProduct landing page otherwise. Continue repeats the check on
 * demand and routes to settings, checkout or sign-in. Both clear the busy flag before navigating,
 * and an exception is reported through OnError and stops any navigation. VIP status comes from
 * base-class members, and subclasses change it by overriding GetProductSubscription.
 */
using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.VIP
{
    public class VipLandingViewModel : BaseVipAccountViewModel
    {
        protected readonly IVipLandingViewManager viewManager;
        public VipLandingViewModel(IVipLandingViewManager viewManager, IAuthenticationService authService, IVipAccountManager accountManager) : base(viewManager, authService, accountManager)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        public void Initialize()
        {
            // Fire-and-forget; only the calls inside OnInitialize's try block have their
            // exceptions reported.
            Task.Run(OnInitialize);
        }

        public virtual void Continue()
        {
            // Runs on a thread-pool thread, and every view manager call below is made from that
            // thread.
            Task.Run(async () =>
            {
                viewManager.IsBusy(true);

                bool isSignedIn = false;
                bool isVip = false;
                bool hasError = false;

                try
                {
                    isSignedIn = await authService.IsAuthenticated();
                    if (isSignedIn)
                    {
                        isVip = await GetIsVip();
                    }
                }
                catch (Exception e)
                {
                    hasError = true;
                    viewManager.OnError(e);
                }

                // Reached whether or not an error occurred, so the busy indicator is always
                // cleared before any navigation.
                viewManager.IsBusy(false);

                // Routing: signed in and VIP leads to settings, signed in but not VIP leads to
                // checkout, and not signed in leads to sign-in.
                if (hasError == false)
                {
                    if (isSignedIn)
                    {
                        if (isVip)
                        {
                            viewManager.ShowVipSettings();
                        }
                        else
                        {
                            viewManager.ShowVipCheckout();
                        }
                    }
                    else
                    {
                        viewManager.ShowSignIn();
                    }
                }
            });
        }

        protected virtual async Task OnInitialize()
        {
            viewManager.IsBusy(true);

            bool isSignedIn = false;
            bool isVip = false;
            bool hasError = false;

            try
            {
                // Called inside the try block, so an exception from the view's own setup is
                // reported like an authentication failure.
                viewManager.OnInitialized();
                isSignedIn = await authService.IsAuthenticated();
                if (isSignedIn)
                {
                    isVip = await GetIsVip();
                }
            }
            catch (Exception e)
            {
                hasError = true;
                viewManager.OnError(e);
            }

            viewManager.IsBusy(false);

            if (hasError == false)
            {
                // The non-short-circuit & gives the same result as && here, because isVip stays
                // false whenever the user is not signed in.
                if (isSignedIn & isVip)
                {
                    viewManager.ShowVipSettings();
                }
                else
                {
                    // A null, empty or relative ProductPageUrl fails TryCreate and is reported as
                    // an ArgumentException rather than shown.
                    if (Uri.TryCreate(TargetVipProduct?.ProductPageUrl, UriKind.Absolute, out Uri validatedUri))
                    {
                        viewManager.ShowVipLanding(validatedUri.AbsoluteUri);
                    }
                    else
                    {
                        viewManager.OnError(new ArgumentException("Error code: 400"));
                    }
                }
            }
        }

        /// <summary>
        /// The subscription is fetched only for a profile with an email. Its return value is
        /// discarded, so it can affect IsVipUser only through state the base class records.
        /// </summary>
        protected virtual async Task<bool> GetIsVip()
        {
            UserProfile userProfile = await GetUserProfile();

            if (userProfile?.EmailAddress != null)
            {
                await GetProductSubscription();
            }

            return IsVipUser();
        }
    }
}
