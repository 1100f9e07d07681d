/*
 * Hosts a WebView with a loading overlay, pull-to-refresh and an error panel, acting both as the
 * view the view model drives and as the provider that receives its WebView client's load events.
 * The view model is built in OnCreate; once the view exists, the WebView is configured, then the
 * UI, then the model is asked to load. LoadUrl gives the client a script list ending in a
 * generated script that routes console.log and deep-link clicks to PostMessage, and those
 * messages, like navigation events, go on to the view model.
 */
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Business.QuickLinks;
using CyleRa.Business.Services.DeepLinks;
using Java.Interop;

namespace CyleRa.Droid.QuickLinks
{
    public class QuickLinksWebViewFragment<T> : Fragment, IQuickLinksWebViewManager, IQuickLinksWebViewClientProvider
    {
        protected QuickLinksWebViewModel<T> viewModel;
        protected QuickLinksWebViewClient quickLinksWebViewClient;
        protected Java.Lang.Object javascriptObj;
        /// <summary>
        /// Set by HandleError; the retry button runs whichever action was stored last, or nothing
        /// if none was.
        /// </summary>
        protected Action onRetryAction;
  

        /// <summary>
        /// Each view property looks its view up again on every access and yields null whenever the
        /// fragment has no view.
        /// </summary>
        protected virtual View ErrorContainerView => View?.FindViewById(Resource.Id.errorContainerView);
        protected virtual ImageView ErrorImage => View?.FindViewById<ImageView>(Resource.Id.errorImageView);
        protected virtual View FadeInView => View?.FindViewById(Resource.Id.fadeInView);
        protected virtual TextView RetryBtn => View?.FindViewById<TextView>(Resource.Id.retryBtn);
        protected virtual TextView SubtitleLbl => View?.FindViewById<TextView>(Resource.Id.subtitleLbl);
        protected virtual TextView TitleLbl => View?.FindViewById<TextView>(Resource.Id.titleLbl);
        protected virtual WebView WebView => View?.FindViewById<WebView>(Resource.Id.webView);
        protected virtual SwipeRefreshLayout SwipeRefresh => View?.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefresh);
        protected virtual ProgressBar ProgressBar => View?.FindViewById<ProgressBar>(Resource.Id.progressBar);
        protected virtual int ErrorImageResource => Resource.Drawable.ErrorImage;
        /// <summary>
        /// The generated script calls native.PostMessage literally, so changing this name also
        /// requires overriding GetJavascriptLocalScript.
        /// </summary>
        protected virtual string JavascriptInterfaceObjName => "native";

        protected virtual Color LoadingBackgroundColor => Color.White;
        protected virtual Color ErrorBackgroundColor => Color.White;
        protected virtual Color LoadingTintColor => Color.Gray;


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Every later call on viewModel is null-conditional, so an override returning null
            // makes them all no-ops.
            viewModel = CreateViewModel();

        }

        protected virtual QuickLinksWebViewModel<T> CreateViewModel()
        {
            return new QuickLinksWebViewModel<T>(this);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.QuickLinksWebView, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // SetupWebview must come first because it assigns quickLinksWebViewClient, which
            // LoadUrl needs to store its scripts; SetupUi hides the error panel before loading
            // starts.
            SetupWebview();
            SetupUi();
            viewModel?.Load();
        }

        protected virtual void SetupUi()
        {
            ErrorContainerView.Visibility = ViewStates.Gone;
            RetryBtn.Click += OnRetryBtnClicked;
            RetryBtn.Clickable = true;

            FadeInView.SetBackgroundColor(LoadingBackgroundColor);
            ErrorImage.SetImageResource(ErrorImageResource);
            ErrorContainerView.SetBackgroundColor(ErrorBackgroundColor);
            SetColorFilter(ProgressBar.IndeterminateDrawable, LoadingTintColor);
        }

        protected virtual void SetColorFilter(Drawable drawable, Color color)
        {
            // API level 29 and later use BlendModeColorFilter; older levels use the PorterDuff
            // overload.
            if ((int)Build.VERSION.SdkInt >= 29)
            {
                drawable.SetColorFilter(new BlendModeColorFilter(color, BlendMode.SrcAtop));
            }
            else
            {
                drawable.SetColorFilter(color, PorterDuff.Mode.SrcAtop);
            }
        }

        protected virtual void OnRetryBtnClicked(object sender, EventArgs e)
        {
            onRetryAction?.Invoke();
        }

        protected virtual void SetupWebview()
        {
            SwipeRefresh.Refresh += OnSwipeRefresh;

            // Without a WebView in the layout, no client is created and quickLinksWebViewClient
            // stays null, so LoadUrl stores no scripts.
            if (WebView != null)
            {
                SetWebViewSettings(WebView.Settings);
                WebView.VerticalScrollBarEnabled = false;
                WebView.HorizontalScrollBarEnabled = false;
                WebView.SetWebChromeClient(CreateWebChromeClient());
                WebView.SetWebViewClient(quickLinksWebViewClient = CreateWebViewClient());
                AddJavascriptInterface(WebView);
                SetupBestPerformanceByVersion();
            }
        }

        protected virtual void SetupBestPerformanceByVersion()
        {
            // Only levels up to 29 get these settings, and 19 or above selects a hardware layer.
            // For example, level 23 gets high priority, no cache and a hardware layer; level 30 is
            // left unchanged.
            if ((int)Build.VERSION.SdkInt <= 29) 
            {
                WebView.Settings.SetRenderPriority(WebSettings.RenderPriority.High);
                WebView.Settings.CacheMode = CacheModes.NoCache;
                var layerType = (int)Build.VERSION.SdkInt >= 19 ? LayerType.Hardware : LayerType.Software;
                WebView.SetLayerType(layerType, null);
            }
        }

        protected virtual void AddJavascriptInterface(WebView webView)
        {
            javascriptObj = CreateJavascriptInterfaceObject();
            WebView.AddJavascriptInterface(javascriptObj, JavascriptInterfaceObjName);
        }

        protected virtual Java.Lang.Object CreateJavascriptInterfaceObject()
        {
            return new JavascriptObj
            {
                OnPostMessageAction = PostMessage
            };
        }

        protected virtual void PostMessage(string message)
        {
            // Android calls JavaScript-interface methods on a WebView background thread, not the
            // UI thread, so this reaches the view model off the main thread.
            viewModel?.OnMesssageReceived(message);
        }

        protected virtual void SetWebViewSettings(WebSettings settings)
        {
            settings.JavaScriptEnabled = true;
            settings.BuiltInZoomControls = false;
            settings.DomStorageEnabled = true;
            settings.MixedContentMode = MixedContentHandling.NeverAllow;
            settings.LoadsImagesAutomatically = true;
            settings.AllowContentAccess = true;
            settings.AllowFileAccess = true;
        }

        protected virtual WebChromeClient CreateWebChromeClient() => new WebChromeClient();

        protected virtual QuickLinksWebViewClient CreateWebViewClient() => new QuickLinksWebViewClient(this);

        protected virtual void OnSwipeRefresh(object sender, EventArgs e)
        {
            // The model receives a callback that clears the spinner; SwipeRefreshLayout keeps
            // spinning until Refreshing is set to false.
            viewModel?.Refresh(() => SwipeRefresh.Refreshing = false);
        }

        public virtual void IsBusy(bool busy) => ShowLoadingView(busy);

        public virtual void InvokeActionOnMainThread(Action action)
        {
            // Does nothing when the fragment is not attached to an activity, so the action is
            // dropped rather than queued.
            Activity?.RunOnUiThread(action);
        }

        public virtual void HandleError(string title, string message, string btnText, Action btnAction)
        {
            // The error panel stays visible until ShowLoadingView(true) hides it; the button
            // action replaces any earlier one.
            ErrorContainerView.Visibility = ViewStates.Visible;
            TitleLbl.Text = title;
            SubtitleLbl.Text = message;
            RetryBtn.Text = btnText;
            onRetryAction = btnAction;
        }

        public virtual void LoadUrl(string url, bool clearCache, IList<string> scripts)
        {
            // A null list is replaced; a non-null list belongs to the caller and gets the local
            // script appended to it.
            if (scripts == null) scripts = new List<string>();

            // The generated script always goes last, so OnPageStarted evaluates it after any
            // scripts the caller supplied.
            scripts.Add(GetJavascriptLocalScript() ?? string.Empty);
            quickLinksWebViewClient?.SetInitialScripts(scripts);

            if (clearCache)
            {
                WebView?.ClearCache(true);
            }

            WebView?.LoadUrl(url);
        }

        protected virtual string GetJavascriptLocalScript()
        {
            // Redirects console.log to the bridge, so every page log message also reaches the view
            // model as a message.
            string js = "console.log=function (m){native.PostMessage(m);}; ";
            var deepLinkRgx = DeepLinkParser.DeepLinkExternalURLRegex;
            // Recurses up through parent elements until it finds an anchor whose href matches the
            // deep-link regex, returning null at the root; a click on a span inside such an anchor
            // returns that anchor's href.
            js += $"function findDeepLinkOnNestedAnchor(el) {{ const rgx = new RegExp('{deepLinkRgx}'); if (el.tagName == 'A' && rgx.test(el.href)) {{ return el.href; }} else if (el.parentElement) {{ return findDeepLinkOnNestedAnchor(el.parentElement); }} else {{ return null; }}}};";            
            js += "document.addEventListener('click', function(e) { ";
            js += "var e = window.e || e; var deepLink = findDeepLinkOnNestedAnchor(e.target);";
            // A matching click is cancelled so the WebView does not navigate, and the link is
            // posted to native code instead; other clicks pass through.
            js += "if (deepLink) { e.preventDefault(); e.stopPropagation(); native.PostMessage(deepLink); } ";
            js += "}, false);";

            return js;
        }

        public virtual void ShowMessage(string message)
        {
            Toast.MakeText(Context, message, ToastLength.Short).Show();
        }

        public virtual void StopNavigation()
        {
            WebView?.StopLoading();
        }

        protected virtual void ShowLoadingView(bool busy)
        {
            if (View != null)
            {
                // The overlay always starts opaque. Busy animates 1 to 1 over 0 ms, snapping it
                // opaque; not busy fades 1 to 0 over 300 ms, revealing the page.
                float alphaInitial = 1f;
                float alphaFinal = busy ? 1f : 0f;
                long duration = busy ? 0 : 300;

                FadeInView.Alpha = alphaInitial;

                ObjectAnimator fadeInAnimator = ObjectAnimator.OfFloat(FadeInView, "alpha", alphaInitial, alphaFinal);
                fadeInAnimator.SetDuration(duration);
                fadeInAnimator.Start();
                
                ProgressBar.Indeterminate = busy;

                // Starting a load hides any error panel left from an earlier failure.
                if (busy)
                {
                    ErrorContainerView.Visibility = ViewStates.Gone;
                }
            }
        }

        public virtual void TryOpenNativeInnerWebview(string url)
        {
        }

        public virtual void OnNavigationEnded()
        {
            viewModel?.OnNavigationEnded();
        }

        public virtual void OnNavigationFailed(string url, string description)
        {
            viewModel?.OnNavigationFailed(url, description);
        }

        public virtual void OnNavigationStarted(string url)
        {
            viewModel?.OnNavigationStarted(url);
        }
    }
}
