/*
 * Drives a web login page inside a WebView. On start the fragment registers as the payment
 * manager's MasterPassLoginPresenter and raises GetMasterPassAppAuthentication with
 * MasterPassCallbackUrl. The manager answers through OnMasterPassAppAuthenticationResult, which
 * loads the lightbox page built by MasterPassLoginUtil, or through OnException. The page reports
 * back by calling the object registered as "Android"; the credentials it sends are checked, stored
 * on the checkout payment, and the screen is closed by popping the back stack. A ViewSwitcher
 * shows the spinner or error child until the page is loaded, and the loaded and error flags are
 * kept across saved instance state.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Webkit;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Model;
using Cylera.Mobile.Services.Common.EventArguments;
using CyleRa.Mobile.AppStyle.Droid;

namespace CyleRa.Checkout.Droid.PaymentView
{
    /// <summary>
    /// Reports to its listener each navigation the WebView is asked to make, which the fragment
    /// uses as its page-loaded signal.
    /// </summary>
    public class MasterPassLoginClient : WebViewClient
    {
        public interface Listener
        {
            void OnWebViewUrlLoaded();
        }

        private readonly Listener _listener;

        public MasterPassLoginClient(Listener listener)
        {
            _listener = listener;
        }

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            _listener.OnWebViewUrlLoaded();
            // Returning false lets the WebView load the URL itself. The listener is told when the
            // navigation starts, before the page has finished loading.
            return false;
        }
    }

    /// <summary>
    /// Subclasses Java.Lang.Object so it can be passed to AddJavascriptInterface. The WebView calls
    /// its methods on a background thread, not the UI thread, so the listener must move any UI work
    /// to the UI thread.
    /// </summary>
    public class MasterpassWebLoginInterface : Java.Lang.Object
    {
        public interface Listener
        {
            void OnLightboxCallback(string token, string verifier, string checkoutId, string checkoutResourceUrl,
                string status);

            void OnLightboxCallback(string pageUrl);
        }

        private readonly Listener _listener;

        public MasterpassWebLoginInterface(Listener listener)
        {
            _listener = listener;
        }

        /// <summary>
        /// Export keeps the Java method name exactly as written, and JavascriptInterface makes the
        /// method visible to page script, which calls it as
        /// Android.onMasterpassCallbackParams(...).
        /// </summary>
        [Java.Interop.ExportAttribute]
        [JavascriptInterface]
        public void onMasterpassCallbackParams(string token, string verifier, string checkoutId,
            string checkoutResourceUrl, string status)
        {
            _listener.OnLightboxCallback(token, verifier, checkoutId, checkoutResourceUrl, status);
        }

        [Java.Interop.ExportAttribute]
        [JavascriptInterface]
        public void onMasterpassCallbackUrl(string pageUrl)
        {
            _listener.OnLightboxCallback(pageUrl);
        }
    }


    public abstract class BaseMasterPassLoginFragment : BaseCheckoutModuleFragment, IMasterPassLoginPresenter,
        MasterpassWebLoginInterface.Listener, MasterPassLoginClient.Listener
    {
        protected static string IsErrorEncounteredKey = "IsErrorEncounteredKey";
        protected static string IsWebPageLoadedKey = "IsWebPageLoadedKey";

        /// <summary>
        /// Passed with GetMasterPassAppAuthentication on every start, so a change takes effect at
        /// the next OnStart.
        /// </summary>
        public string MasterPassCallbackUrl { get; set; } =
            "https://checkout.example/mobileapps/masterpassmobilecallback?platform=android";

        public event EventHandler<StringEventArgs> GetMasterPassAppAuthentication;

        private ViewSwitcher _contentSwitcher;
        private SwipeRefreshLayout _swipeRefresh;
        private TextView _errorView;
        private WebView _webView;

        protected abstract IPaymentManager GetPaymentManager();
        protected abstract TeeTimeCheckoutData GetCheckoutData();

        /// <summary>
        /// Both flags are only ever set to true in this class and are saved in OnSaveInstanceState,
        /// so once an error occurs the error view stays, including after recreation.
        /// </summary>
        protected bool IsErrorEncountered { get; set; }
        protected bool IsWebPageLoaded { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Null on first creation, where both flags keep their default of false.
            if (savedInstanceState != null)
            {
                IsWebPageLoaded = savedInstanceState.GetBoolean(IsWebPageLoadedKey);
                IsErrorEncountered = savedInstanceState.GetBoolean(IsErrorEncounteredKey);
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_masterpass_login, container, false);

            _contentSwitcher = view.FindViewById<ViewSwitcher>(Resource.Id.content_switcher);
            _swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            _errorView = view.FindViewById<TextView>(Resource.Id.error_view);
            _webView = view.FindViewById<WebView>(Resource.Id.web_view);

            SwipeRefreshUtil.SetSwipeRefreshColors.Invoke(_swipeRefresh);
            _swipeRefresh.Enabled = false;
            _errorView.Text = PaymentManagerResource.ErrorMasterPassLoadFail;
            InitializeWebView(_webView);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            InnerOnStart();
        }

        public override void OnResume()
        {
            base.OnResume();
            InnerOnResume();
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            outState.PutBoolean(IsWebPageLoadedKey, IsWebPageLoaded);
            outState.PutBoolean(IsErrorEncounteredKey, IsErrorEncountered);
        }

        public override void OnStop()
        {
            InnerOnStop();
            base.OnStop();
        }

        protected virtual WebView GetWebView() => _webView;

        protected virtual void InitializeWebView(WebView webView)
        {
            var webSettings = webView.Settings;
            // Scripting must be on for the lightbox page to run and to call the interface added
            // below.
            webSettings.JavaScriptEnabled = true;

            SetWebViewClient(webView);
            var _masterPassWebLoginInterface = new MasterpassWebLoginInterface(this);
            // Page script reaches the callbacks through the global name Android, so this name and
            // the page script must agree.
            webView.AddJavascriptInterface(_masterPassWebLoginInterface, "Android");
        }

        protected virtual void SetWebViewClient(WebView webView)
        {
            webView.SetWebViewClient(new MasterPassLoginClient(this));
        }

        protected virtual void InnerOnStart()
        {
            GetPaymentManager().MasterPassLoginPresenter = this;

            // Raised with a null sender; the answer comes back later through
            // OnMasterPassAppAuthenticationResult or OnException.
            GetMasterPassAppAuthentication?.Invoke(null, new StringEventArgs(MasterPassCallbackUrl));

            OnUiThreadUpdateUi(false);
        }

        protected virtual void InnerOnResume()
        {
            BaseCheckoutModuleActivity.SetScreenTitle(this, PaymentManagerResource.MasterPassScreenTitle);
        }

        protected virtual void InnerOnStop()
        {
            // Unregistering stops manager results from reaching a stopped fragment; the WebView
            // and its interface stay in place.
            GetPaymentManager().MasterPassLoginPresenter = null;
        }

        protected virtual void LoadHtml(MasterPassAppAuthentication authentication)
        {
            // Set before the load call, so from here on IsLoading depends only on the manager and
            // the error flag.
            IsWebPageLoaded = true;

            var masterPassUrl = MasterPassLoginUtil.MasterPassLightBoxBaseUrl;
            var html = MasterPassLoginUtil.BuildMasterPassLightBoxPage(
                authentication,
                null,
                null,
                null);
            // The base URL gives the generated HTML the origin of the lightbox base address,
            // against which its relative links and scripts resolve.
            GetWebView().LoadDataWithBaseURL(masterPassUrl, html, "text/html", "utf-8", "");
        }

        /// <summary>
        /// True only while no error is recorded and either the manager is busy or no page has
        /// loaded. For example, no error, an idle manager and no loaded page give true; any error
        /// gives false.
        /// </summary>
        protected virtual bool IsLoading() => !IsErrorEncountered &&
                                              (GetPaymentManager().IsMasterPassLoading() || !IsWebPageLoaded);

        protected virtual void OnUiThreadUpdateUi(bool showError)
        {
            if (showError)
            {
                IsErrorEncountered = true;
            }

            // The view fields exist only after OnCreateView, so an earlier callback records the
            // error flag and stops here.
            if (_contentSwitcher == null)
            {
                return;
            }

            // Display loading until the error occurs
            _contentSwitcher.DisplayedChild = !IsErrorEncountered && !IsLoading() ? 1 : 0;
            // Child 1, the web view, shows only with no error and no loading. Otherwise child 0
            // shows; within it the spinner follows IsLoading and the error text follows
            // IsErrorEncountered.
            if (_contentSwitcher.DisplayedChild == 0)
            {
                // When user rotates the screen, updating this right after the swipe refresh
                // has updated will turn off the loading swipe. Until we find a better way to
                // handle the content transitions, have the fail display updates last.

                UpdateLoadingUi();
                _errorView.Visibility = IsErrorEncountered ? ViewStates.Visible : ViewStates.Invisible;
            }
        }

        protected virtual void OnMasterPassPaymentCredentials(MasterPassPaymentCredentials credentials)
        {
            // GetCheckoutData must return non-null here. With a null Payment nothing is stored and
            // the screen stays open.
            var payment = GetCheckoutData().Payment;

            if (payment != null)
            {
                payment.PaymentType = CheckoutPaymentType.MasterPass;
                payment.MasterPassPaymentCredentials = credentials;
                // Leaves the login screen once the credentials are stored on the payment.
                FragmentManager.PopBackStack();
            }
        }

        public virtual void UpdateLoadingUi()
        {
            // This will almost always incorrectly try to hide a spinner
            // that hasn't started when screen initializes.
            // The 'Refreshing' boolean flag in the control is read+write accessible.
            // But internally the control defaults to true when initialized, so it'll 
            //  read true at init then:
            //   Setting true = do nothing
            //   Setting false = hide the spinner
            // So we must do our own handling of the boolean control
            _swipeRefresh.Post(() => _swipeRefresh.Refreshing = IsLoading());
        }

        public virtual void OnMasterPassAppAuthenticationResult(MasterPassAppAuthentication data)
        {
            // LoadHtml touches the WebView, which must be used on the UI thread, so the call is
            // posted there.
            RunOnUiThread(() => LoadHtml(data));
        }

        public virtual void OnException(Exception e)
        {
            // Any exception from the manager ends in the error display.
            RunOnUiThread(() => OnUiThreadUpdateUi(true));
        }

        public virtual void OnWebViewUrlLoaded()
        {
            // Called by the WebViewClient on the UI thread, so the refresh runs directly, without
            // RunOnUiThread.
            IsWebPageLoaded = true;
            OnUiThreadUpdateUi(false);
        }

        /// <summary>
        /// Implementation to determine if the webview listener callbacks occurred 
        /// after the fragment's activity died.
        /// </summary>
        protected virtual bool IsActivityDead()
        {
            return base.Activity == null || base.Activity.IsFinishing || base.Activity.IsDestroyed;
        }

        #region WebView Callbacks

        public void OnLightboxCallback(string token, string verifier, string checkoutId, string checkoutResourceUrl, string status)
        {
            // Wraps the values from the script into credentials and reuses the shared validation
            // path.
            OnLightboxCallback(new MasterPassPaymentCredentials(token, verifier, checkoutId, checkoutResourceUrl));
        }

        public void OnLightboxCallback(string pageUrl)
        {
            // The page URL must parse into credentials; a null result goes straight to the failure
            // path.
            var masterPassPaymentCredentials = MasterPassLoginUtil.ParseCredentials(pageUrl);
            if (masterPassPaymentCredentials == null)
            {
                OnLightboxCallbackFail();
                return;
            }

            OnLightboxCallback(masterPassPaymentCredentials);
        }

        protected virtual void OnLightboxCallback(MasterPassPaymentCredentials credentials)
        {
            try
            {
                // Token, verifier and checkout URL are required. Throwing here sends a missing
                // field to the same catch and error display as any other failure.
                if (string.IsNullOrWhiteSpace(credentials.OauthToken) ||
                    string.IsNullOrWhiteSpace(credentials.OauthVerifier) ||
                    string.IsNullOrWhiteSpace(credentials.CheckoutUrl))
                {
                    throw new Exception("Missing credentials");
                }

                //CheckoutId is optional
                if (credentials.CheckoutId == null)
                {
                    credentials.CheckoutId = string.Empty;
                }

                //Partially un-encode the string. See the method for more information.
                credentials.CheckoutUrl = MasterPassLoginUtil.UnescapeUrl(credentials.CheckoutUrl);

                // This runs on the WebView's script thread, so storing the credentials and popping
                // the back stack are posted to the UI thread.
                RunOnUiThread(() => OnMasterPassPaymentCredentials(credentials));
            }
            catch (Exception e)
            {
                OnLightboxCallbackFail(e);
            }
        }

        protected virtual void OnLightboxCallbackFail(Exception e = null)
        {
            // Posted to the UI thread because it is reached from script callbacks; it records the
            // error and switches to the error display.
            RunOnUiThread(() => OnUiThreadUpdateUi(true));
        }

        #endregion
    }
}
