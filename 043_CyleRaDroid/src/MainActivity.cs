using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.ViewPager.Widget;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.Service;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Business.Navigation;
using CyleRa.Business.Services.DeepLinks.Util;
using CyleRa.Business.Services.DeepLinks.ViewModel;
using CyleRa.Business.Services.Features;
using CyleRa.Checkout.VIP;
using CyleRa.Droid.AppEntry;
using CyleRa.Droid.Base;
using CyleRa.Droid.Fragments;
using CyleRa.Droid.Fragments.Subnavigation;
using CyleRa.Droid.Membership.MembershipAds;
using CyleRa.Droid.QuasaVexOverlay;
using CyleRa.Droid.Setup;
using CyleRa.Model;
using Google.Android.Material.Tabs;
using Plugin.CurrentActivity;

namespace CyleRa.Droid
{
    /// <summary>
    /// The main screen: one tab per active tab feature, each showing the feature's fragment.
    /// SingleTop and ClearTop let notifications and confirmations come back to this instance.
    /// </summary>
    [Activity(LaunchMode = Android.Content.PM.LaunchMode.SingleTop, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MainActivity : BaseFeatureActivity, IBottomNavigationViewManager
    {
        protected SubnavigationAdapter subnavigationAdapter;
        protected ViewPager viewPager;
        protected TabLayout tabLayout;
        protected BottomNavigationViewModel viewModel;

        protected IFeatureService FeatureService => Locator.Get<IFeatureService>();

        public override int FragmentContainerId => Resource.Id.fragment_container;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_main);

            viewPager = FindViewById<ViewPager>(Resource.Id.main_pager);
            tabLayout = FindViewById<TabLayout>(Resource.Id.main_tabs);
            subnavigationAdapter = new SubnavigationAdapter(this, SupportFragmentManager);

            FeatureService.FeatureTabActivated += OnFeatureTabActivated;
            // Tab features that the app's configuration turns on (SmartPlay) show once it is loaded.
            AppConfigService.Shared.OnConfigLoadedEvent += OnConfigLoaded;
            LoadTabsAsync();

            DeepLinkViewManager = new DeepLinkViewManager(this);
            viewModel = new BottomNavigationViewModel(this, new BottomNavigationServiceProvider());
            viewModel.Initialize();
            viewModel.RefreshContent();
            OpenNotificationUrl(Intent);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            OpenNotificationUrl(intent);
        }

        /// <summary>
        /// A notification's link comes in the intent's "Url" extra (through the launcher).
        /// </summary>
        protected virtual void OpenNotificationUrl(Intent intent)
        {
            var url = intent?.GetStringExtra(DeepLinkConstants.CourseAppDeeplinkUrl);
            if (!string.IsNullOrWhiteSpace(url))
            {
                Locator.Get<IDeepLinkService>().TryOpenDeepLink(url);
            }
        }

        protected override void OnDestroy()
        {
            viewModel?.Dispose();
            FeatureService.FeatureTabActivated -= OnFeatureTabActivated;
            AppConfigService.Shared.OnConfigLoadedEvent -= OnConfigLoaded;
            base.OnDestroy();
        }

        protected virtual void OnConfigLoaded(object sender, EventArgs e) => LoadTabsAsync();

        protected virtual async void LoadTabsAsync()
        {
            try
            {
                var tabs = await CyleraFeaturesConstant.GetActiveFeatures(CyleraFeaturesConstant.TabFeatures);
                RunOnUiThread(() => ShowTabs(tabs.ToList()));
            }
            catch (System.Exception e)
            {
                ExceptionService.LogException(e, nameof(MainActivity), nameof(LoadTabsAsync));
            }
        }

        protected virtual void ShowTabs(IList<GnFeatureItemBase> tabs)
        {
            subnavigationAdapter.LoadTabs(tabs);
            subnavigationAdapter.NotifyDataSetChanged();
            viewPager.Adapter = subnavigationAdapter;
            tabLayout.SetupWithViewPager(viewPager);
            for (int i = 0; i < tabLayout.TabCount; i++)
            {
                tabLayout.GetTabAt(i).SetCustomView(subnavigationAdapter.GetCustomTabView(i));
            }

            // Links open once the tabs are there; one that came before (the launcher's) opens now.
            Locator.Get<IDeepLinkService>().SetAppIsReady();
        }

        protected virtual void OnFeatureTabActivated(object sender, FeatureActivationEventArg e)
        {
            RunOnUiThread(() => subnavigationAdapter.SelectTab(e.FeatureItem, viewPager));
        }

        /// <summary>
        /// The toolbar's home button opens the side menu over the tabs; Back closes it.
        /// </summary>
        protected override bool OnMenuItemHomeSelected()
        {
            SupportFragmentManager.BeginTransaction()
                .Replace(FragmentContainerId, new MenuFragment())
                .AddToBackStack(nameof(MenuFragment))
                .Commit();
            return true;
        }

        public virtual void SelectTab(int index)
        {
            subnavigationAdapter.SelectTab(index, viewPager);
        }

        #region IBottomNavigationViewManager

        public IDeepLinkViewManager DeepLinkViewManager { get; protected set; }

        public void ExecuteActionOnUiThread(Action action) => RunOnUiThread(action);

        /// <summary>
        /// This screen has no bottom bar: its tabs are the tab features (LoadTabsAsync).
        /// </summary>
        public virtual void RefreshBottomNavigationItems(IEnumerable<GnFeatureItemBase> items)
        {
        }

        /// <summary>
        /// A tab or the home feature brings the tabs back from under the feature screens over them.
        /// </summary>
        public virtual void ActivateTab(FeatureActivationEventArg featureActivation)
        {
            while (SupportFragmentManager.PopBackStackImmediate())
            {
            }
        }

        /// <summary>
        /// Shown over the screen in front, which may be one opened from this one (the inbox).
        /// </summary>
        public virtual void ShowFeature(GnFeatureItemBase featureItem)
        {
            featureItem.ShowFeature(CrossCurrentActivity.Current.Activity ?? this);
        }

        /// <summary>
        /// The count shows on the home feature's tab.
        /// </summary>
        public virtual void OnNotificationCountRefreshed(int count)
        {
            var index = subnavigationAdapter.Tabs?.IndexOf(FeatureService.GetFeatureByType(CyleraFeaturesConstant.HomeFeatureType)) ?? -1;
            var tabView = index >= 0 ? tabLayout.GetTabAt(index)?.CustomView : null;
            if (tabView != null)
            {
                subnavigationAdapter.UpdateBadgeCount(tabView, count);
            }
        }

        public virtual void ShowLoginView() => LoginActivity.Show(this);

        public virtual void ShowAppEntry() => StartActivity(new Intent(this, typeof(AppEntryActivity)));

        public virtual void AppEntryNotShowed()
        {
        }

        public virtual void ShowAdOverlay() => StartActivity(new Intent(this, typeof(QuasaVexOverlayActivity)));

        public virtual void ShowVipPopUp(VipProductType productType) => MembershipAdsFragment.Show(this, productType);

        #endregion

        public static void Show(Context context)
        {
            var intent = new Intent(context, typeof(MainActivity));
            intent.AddFlags(ActivityFlags.ClearTop);
            context.StartActivity(intent);
        }
    }
}
