/*
 * Abstract fragment that shows a membership ads page in a GnWebView; subclasses supply the view
 * model, the web view manager and the main color. OnCreateView runs a fixed order: inflate, find
 * the views and create the manager, create the view model, apply the color, then load. The view
 * model drives the screen back through the view-manager members here. IsBusy fades the top view
 * and toggles the loading view, and OnErrorDefault shows a dialog that finishes the activity.
 */
using System;
using Android.Animation;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using AndroidX.SwipeRefreshLayout.Widget;
using Fragment = AndroidX.Fragment.App.Fragment;
using CyleRa.Business.Common;
using CyleRa.Business.Common.WebView.Managers;
using CyleRa.Business.Membership;
using CyleRa.Droid.Common.WebView;
using CyleRa.Droid.Common.Util;
using Cylera.Mobile.TeetimeResult.Droid.Helpers;
using Java.Interop;
using Android.Views.InputMethods;
using Platform = AndroidX.Fragment.App;
using Android.Content;

namespace CyleRa.Droid.Membership.MembershipAds
{
    public abstract class BaseMembershipAdsFragment : Fragment, SwipeRefreshLayout.IOnRefreshListener, IBaseMembershipAdsViewManager
    {
        #region Instance
        /// <summary>
        /// Created in OnCreateView and disposed in OnDestroyView, so it lives as long as the
        /// fragment's view.
        /// </summary>
        protected BaseMembershipAdsViewModel viewModel;

        protected View fadeTopView;
        protected View loadingView;
        protected GnWebView webView;

        protected Color mainColor;
        #endregion
        
        #region Abstract
        protected abstract GnWebViewManager CreateWebViewManager();

        protected abstract BaseMembershipAdsViewModel CreateViewModel();

        protected abstract Color GetMainColor();
        #endregion
        
        #region Lifecycle
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_membership_ads, container, false);

            SetupView(view);

            // Created after SetupView and before SetupMainColor, so CreateWebViewManager can't use
            // the view model but GetMainColor can.
            viewModel = CreateViewModel();

            SetupMainColor(view);

            // The first load takes the same path as pull-to-refresh.
            OnRefresh();

            return view;
        }

        protected virtual void SetupView(View view)
        {
            fadeTopView = view.FindViewById(Resource.Id.fadeTopView);
            loadingView = view.FindViewById(Resource.Id.loadingView);
            webView = view.FindViewById<GnWebView>(Resource.Id.webView);
            
            // The web view is found before this call, so CreateWebViewManager can wrap it.
            WebViewManager = CreateWebViewManager();
        }

        protected virtual void SetupMainColor(View view)
        {
            mainColor = GetMainColor();

            fadeTopView.SetBackgroundColor(mainColor);
            loadingView.SetBackgroundColor(mainColor);
            view.SetBackgroundColor(mainColor);
        }
        #endregion

        #region Refresh
        public virtual void OnRefresh() => viewModel.Load();
        #endregion

        #region OnDestroyView
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            viewModel?.Dispose();
        }
        #endregion

        #region WebViewManager
        public GnWebViewManager WebViewManager { get; protected set; } = null;
        #endregion

        #region OnError
        public virtual void OnErrorDefault(string defaultMessage, Exception ex)
        {
            // Once the fragment is detached, Activity is null and the error is silently dropped.
            Platform.FragmentActivity activity = Activity;

            if (activity == null)
            {
                return;
            }
            // Pressing OK runs DismissPopUp, which finishes the hosting activity.
            activity.ShowErrorMessage(defaultMessage, null, DismissPopUp, "OK");
        }
        #endregion

        #region DismissPopUp
        public virtual void DismissPopUp()
        {
            Activity?.Finish();
        }
        #endregion

        #region ExecuteActionOnUiThread
        public virtual void ExecuteActionOnUiThread(Action action) => Activity.InvokeActionOnUiThread(action);
        #endregion

        #region OnError
        public virtual void OnError(Exception ex)
        {
        }
        #endregion

        #region ShowMessage
        public virtual void ShowMessage(string message)
        {
        }
        #endregion

        #region IsBusy
        public virtual void IsBusy(bool isBusy)
        {
            // Bool.GetHashCode gives 1 for true and 0 for false. When busy, the top view jumps to
            // alpha 0 and animates to 1; when idle, it goes from 1 to 0. The loading view is shown
            // or hidden at once.
            float alpha1 = (!isBusy).GetHashCode();
            float alpha2 = isBusy.GetHashCode();

            fadeTopView.Alpha = alpha1;

            loadingView.Visibility = isBusy ? ViewStates.Visible : ViewStates.Gone;

            ObjectAnimator.OfFloat(fadeTopView, "alpha", alpha1, alpha2).Start();
        }
        #endregion
    }
}
