/*
 * Shows the VIP membership landing page in a WebView with a continue button, and acts as the view
 * manager for a VipLandingViewModel. OnCreate builds the view model through an overridable factory
 * and initializes it at once, before any view exists. OnViewCreated then sets up the WebView and
 * wires the button to ViewModel.Continue. A nested WebViewClient reports page loads through
 * IsBusy, and ShowVipLanding loads a given URL on the UI thread.
 */
using CyleRa.Checkout.VIP.Droid;
using System;

using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using CyleRa.Checkout.Droid;
using CyleRa.Services.CountryStateDataService;
using CyleRa.Checkout.Service;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Checkout.Model.OrderProduct;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Checkout.VIP;
using CyleRa.Mobile.GeoData.Service;

namespace CyleRa.Checkout.VIP.Droid
{
    public abstract class BaseVipLandingFragment : BaseVipFragment, IAutoVipLandingViewManager
    {
        public VipLandingViewModel ViewModel { get; private set; }

        public WebView WebView { get; private set; }

        public Button PrimaryAction { get; private set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
          
            TrySetTitle(VipResource.Membership);

            // CreateViewModel runs here and reads the abstract AuthenticationService and
            // AccountManager, so subclasses must have them ready when OnCreate runs.
            ViewModel = CreateViewModel();
            ViewModel.Initialize();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Checkout.Droid.Resource.Layout.fragment_vip_landing, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            WebView = view.FindViewById<WebView>(Checkout.Droid.Resource.Id.vipWebView);
            // The landing page relies on JavaScript. Mixed content is blocked so that http
            // resources do not load inside an https page.
            WebView.Settings.JavaScriptEnabled = true;
            WebView.Settings.MixedContentMode = MixedContentHandling.NeverAllow;
            WebView.SetWebViewClient(new VipLandingWebClient(this));

            PrimaryAction = view.FindViewById<Button>(Checkout.Droid.Resource.Id.vipContinueButton);
            // Every tap goes to the view model; the button itself is never disabled here.
            PrimaryAction.Click += (sender, e) => {
                ViewModel.Continue();
            };
        }

        protected virtual VipLandingViewModel CreateViewModel()
        {
            // Default factory; subclasses override it to supply a different VipLandingViewModel.
            return new AutoVipLandingViewModel(this, AuthenticationService, AccountManager);
        }

        public virtual void OnInitialized()
        {
            
        }

        public virtual void OnError(Exception e)
        {
            
        }

        /// <summary>
        /// Turns page loading into busy state: IsBusy(true) when a page starts and IsBusy(false)
        /// when it finishes, so a page that never finishes leaves the busy state on.
        /// </summary>
        public class VipLandingWebClient : WebViewClient
        {
            private readonly BaseVipLandingFragment fragment;

            public VipLandingWebClient(BaseVipLandingFragment fragment)
            {
                this.fragment = fragment;
            }

            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
                fragment.IsBusy(true);
            }

            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                fragment.IsBusy(false);
            }
        }

        public abstract void IsBusy(bool busy);

        public abstract void ShowSignIn();

        public abstract void ShowVipCheckout();

        public abstract void ShowVipSettings();

        protected abstract IAuthenticationService AuthenticationService { get; }

        protected abstract IVipAccountManager AccountManager { get; }

        public VipProduct TargetVipProduct { get; set; }

        public void OnNotAuthenticated()
        {
            
        }

        public void OnUserProfileReceived(UserProfile userProfile)
        {
            
        }

        public void OnProductSubscriptionReceived(ProductSubscription productSubscription)
        {
            
        }

        /// <summary>
        /// ClearCache(true) also removes the disk cache, so the page is fetched fresh; WebView is
        /// only assigned in OnViewCreated, so this must be called after the view exists.
        /// </summary>
        public virtual void ShowVipLanding(string vipLandingUrl)
        {
            RunOnUiThread(() => {
                WebView.ClearCache(true);
                WebView.LoadUrl(vipLandingUrl);
            });
        }
    }
}
