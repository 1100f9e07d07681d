/*
 * Displays the settings list and serves as the view manager that AppSettingsService and
 * SettingsViewAdapter call back into. OnCreateView wires up the views and then loads the service
 * with this fragment as its callback. The service responds through ReloadUi, IsBusy and
 * OnSearchHistoryCleared. Row actions from the adapter either go to the service or open other
 * screens. The rich media setting is read from and written to the service.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.Service;
using CyleRa.Business.ViewModels.MenuSettings;
using CyleRa.Droid.Base;
using CyleRa.Droid.Setup;
using CyleRa.Droid.Social.PrivacySettings;
using CyleRa.Droid.Util;
using CyleRa.Mobile.AppStyle.Droid;

namespace CyleRa.Droid.Fragments
{
    public class SettingsFragment : BaseFragment, ISettingsViewManager, IFeatureFragment
    {
        #region Feature 
        public GnFeatureZone Zone { get; set; }
        #endregion

        protected AppSettingsService appSettingsService;
        protected RecyclerView recyclerView;
        protected SwipeRefreshLayout swipeRefresh;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_settings, container, false);

            swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);
            SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefresh);
            // Pull-to-refresh is turned off for the user. The spinner can still appear, because
            // IsBusy sets Refreshing directly.
            swipeRefresh.Enabled = false;

            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));

            // The service is loaded only after recyclerView and swipeRefresh are assigned. Its
            // callbacks use both of them.
            appSettingsService = Locator.Get<AppSettingsService>();
            appSettingsService.Load(this);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            BaseActivity.SetScreenTitle(this, SettingsResource.SettingsScreenTitle);
        }

        /// <summary>
        /// Reports true until the service has been obtained.
        /// </summary>
        public virtual bool IsRichMedia => appSettingsService?.IsRichMedia ?? true;

        public virtual void OnClearSearchHistory()
        {
            appSettingsService?.ClearSearchHistory(this);
        }

        public virtual void OnPrivacyClicked()
        {
            PrivacySettingsActivity.Show(Activity);
        }

        public virtual void OnAccountSettings(string accountUrl)
        {
            try
            {
                // Open in WebView
                UrlUtil.TryOpenNativeInnerWebview(Context, accountUrl);
            }
            catch(Exception e)
            {
                // A failure to open the page is logged and not rethrown, so the settings screen
                // stays open.
                ExceptionService.LogException(e, nameof(SettingsFragment), nameof(OnAccountSettings));
            }
        }

        public virtual void OnSearchHistoryCleared()
        {
            string tag = "searchHistoryCleared";
            // The tag check keeps repeated clears from stacking duplicate dialogs.
            if (FragmentManager.FindFragmentByTag(tag) == null)
            {
                ActionDialogFragment.NewInstance(
                    "",
                    SettingsResource.SearchHistoryCleared,
                    0,
                    SettingsResource.OkAction,
                    "",
                    false)
                    .Show(FragmentManager, tag);
            }
        }

        public virtual void IsBusy(bool busy)
        {
            swipeRefresh.Refreshing = busy;
        }

        public virtual void ReloadUi(bool isAuthenticated)
        {
            // Each reload builds a new adapter. Its row count depends on isAuthenticated.
            recyclerView.SetAdapter(new SettingsViewAdapter(this, isAuthenticated));
        }

        public virtual void OnError(string message, System.Exception ex)
        {
            
        }

        public virtual void OnToggleRichMedia(bool isChecked)
        {
            // Called from the adapter's switch handler whenever the rich media switch changes.
            appSettingsService.IsRichMedia = isChecked;
        }
    }
}
