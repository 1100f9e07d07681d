/*
 * Hosts a WebView in a fragment and serves as the view side of a QuickLinksWebViewModel. The model
 * drives it through the manager methods: loading URLs, toggling the loading overlay, and showing
 * errors and toasts. The fragment sends page events from its WebView client, and messages from
 * page JavaScript, back to the model. The model is created in OnCreate; after the layout is
 * inflated, OnViewCreated configures the WebView, then the UI, then starts loading. Page
 * console.log output goes through the injected script and the JavaScript interface object into the
 * model's message handler.
 */
using Android;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Business.QuickLinks;
using System;
using System.Collections.Generic;

namespace CyleRa.Mobile.QuickLinks.Droid
{
    public class QuickLinksWebViewFragment<T> : Fragment, IQuickLinksWebViewManager, IQuickLinksWebViewClientProvider
    {
        protected QuickLinksWebViewModel<T> viewModel;
        protected QuickLinksWebViewClient quickLinksWebViewClient;
        protected Java.Lang.Object javascriptObj;

        protected Action onRetryAction;

        /// <summary>
        /// Each of these views is looked up on every access. Each is null before the layout exists
        /// or after it is torn down.
        /// </summary>
        protected virtual Android.Views.View ErrorContainerView => View?.FindViewById(Resource.Id.errorContainerView);
        protected virtual ImageView ErrorImage => View?.FindViewById<ImageView>(Resource.Id.errorImage);
        protected virtual Android.Views.View FadeInView => View?.FindViewById(Resource.Id.fadeInView);
        protected virtual TextView RetryBtn => View?.FindViewById<TextView>(Resource.Id.retryBtn);
        protected virtual TextView SubtitleLbl => View?.FindViewById<TextView>(Resource.Id.subtitleLbl);
        protected virtual TextView TitleLbl => View?.FindViewById<TextView>(Resource.Id.titleLbl);
        protected virtual WebView WebView => View?.FindViewById<WebView>(Resource.Id.webView);
        protected virtual AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout SwipeRefresh => View?.FindViewById<AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);
        protected virtual ProgressBar ProgressBar => View?.FindViewById<ProgressBar>(Resource.Id.progressBar);
        protected virtual int ErrorImageResource => Resource.Drawable.ic_image_placeholder;

        /// <summary>
        /// Must match the object name used in GetJavascriptLocalScript, or the redirected
        /// console.log calls find no object to call.
        /// </summary>
        protected virtual string JavascriptInterfaceObjName => "native";

        protected virtual Android.Graphics.Color LoadingBackgroundColor => Android.Graphics.Color.White;
        protected virtual Android.Graphics.Color ErrorBackgroundColor => Android.Graphics.Color.White;
        protected virtual Android.Graphics.Color LoadingTintColor => Android.Graphics.Color.Gray;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            viewModel = CreateViewModel();
        }

        protected virtual QuickLinksWebViewModel<T> CreateViewModel() => new QuickLinksWebViewModel<T>(this);

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_quick_links_web, container, false);
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // The WebView client is created here before Load runs, so a LoadUrl call from the
            // model can pass its scripts to it. SetupUi needs the retry button and overlay views
            // from the inflated layout.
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

        /// <summary>
        /// Tints the drawable with SrcAtop blending. API 29 and later use BlendModeColorFilter;
        /// earlier versions use the PorterDuff overload.
        /// </summary>
        protected virtual void SetColorFilter(Drawable drawable, Android.Graphics.Color color)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Q)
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
            if (WebView != null)
            {
                SetWebViewSettings(WebView.Settings);

                WebView.VerticalScrollBarEnabled = false;
                WebView.HorizontalScrollBarEnabled = false;
                WebView.SetWebChromeClient(CreateWebChromeClient());
                // The assignment keeps the client so LoadUrl can hand it the injected scripts;
                // while the field is null those scripts are skipped.
                WebView.SetWebViewClient(quickLinksWebViewClient = CreateWebViewClient());

                AddJavascriptInterface(WebView);
            }
        }

        protected virtual void AddJavascriptInterface(WebView webView)
        {
            javascriptObj = CreateJavascriptInterfaceObject();
            WebView.AddJavascriptInterface(javascriptObj, JavascriptInterfaceObjName);
        }

        protected virtual Java.Lang.Object CreateJavascriptInterfaceObject()
        {
            // The bridge object forwards each message posted from the page to PostMessage, which
            // passes it to the view model.
            return new JavascriptObj
            {
                OnPostMessageAction = PostMessage
            };
        }

        protected virtual void PostMessage(string message)
        {
            viewModel?.OnMesssageReceived(message);
        }

        protected virtual void SetWebViewSettings(WebSettings settings)
        {
            // JavaScript must stay enabled for the injected scripts and the native bridge to run.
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
            // The view model gets a callback that clears the swipe spinner. The spinner keeps
            // showing until the view model invokes it.
            viewModel?.Refresh(() => SwipeRefresh.Refreshing = false);
        }

        public virtual void IsBusy(bool busy) => ShowLoadingView(busy);

        public virtual void InvokeActionOnMainThread(Action action)
        {
            // When the fragment is not attached to an activity, the action is dropped without
            // running.
            Activity?.RunOnUiThread(action);
        }

        public virtual void HandleError(string title, string message, string btnText, Action btnAction)
        {
            ErrorContainerView.Visibility = Android.Views.ViewStates.Visible;
            TitleLbl.Text = title;
            SubtitleLbl.Text = message;
            RetryBtn.Text = btnText;
            // The stored action runs when the retry button is tapped. The error container stays
            // visible until ShowLoadingView is called with busy set.
            onRetryAction = btnAction;
        }

        public virtual void LoadUrl(string url, bool clearCache, IList<string> scripts)
        {
            // A null list is replaced with a new one. Otherwise the caller's own list gains the
            // local script as its last entry, or an empty string if GetJavascriptLocalScript
            // returns null.
            scripts = scripts ?? new List<string>();
            scripts.Add(GetJavascriptLocalScript() ?? string.Empty);

            quickLinksWebViewClient?.SetInitialScripts(scripts);
            if (clearCache)
            {
                // Passing true also removes cached files on disk, not just those in memory.
                WebView?.ClearCache(true);
            }
            WebView?.LoadUrl(url);
        }

        /// <summary>
        /// Replaces console.log so that each logged value is sent through the native bridge to
        /// PostMessage.
        /// </summary>
        protected virtual string GetJavascriptLocalScript() => "console.log=function (m){native.PostMessage(m);}";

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
                float fromAlpha = 1f;
                float toAlpha = busy ? 1f : 0f;
                // With busy true the overlay jumps to full opacity at once; with false it fades
                // from 1 to 0 over 300 ms.
                long duration = busy ? 0 : 300;

                FadeInView.Alpha = fromAlpha;
                Android.Animation.ObjectAnimator fadeAnimator = Android.Animation.ObjectAnimator.OfFloat(FadeInView, "alpha", fromAlpha, toAlpha);
                fadeAnimator.SetDuration(duration);
                fadeAnimator.Start();

                // The error container is hidden only when loading starts; ending a load leaves it
                // as it was.
                ProgressBar.Indeterminate = busy;
                if (busy)
                {
                    ErrorContainerView.Visibility = Android.Views.ViewStates.Gone;
                }
            }
        }

        public virtual void TryOpenNativeInnerWebview(string url)
        {
        }

        /// <summary>
        /// These three callbacks come from QuickLinksWebViewClient and pass its page events on to
        /// the view model.
        /// </summary>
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
