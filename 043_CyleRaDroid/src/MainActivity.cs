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
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Business.Services.DeepLinks.ViewModel;
using CyleRa.Business.Services.Features;
using CyleRa.Droid.Base;
using CyleRa.Droid.Fragments;
using CyleRa.Droid.Fragments.Subnavigation;
using CyleRa.Model;
using Google.Android.Material.Tabs;

namespace CyleRa.Droid
{
    /// <summary>
    /// The main screen: one tab per active tab feature, each showing the feature's fragment.
    /// SingleTop and ClearTop let notifications and confirmations come back to this instance.
    /// </summary>
    [Activity(LaunchMode = Android.Content.PM.LaunchMode.SingleTop, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MainActivity : BaseFeatureActivity
    {
        protected SubnavigationAdapter subnavigationAdapter;
        protected ViewPager viewPager;
        protected TabLayout tabLayout;
        protected DeepLinkViewModel deepLinkViewModel;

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
            LoadTabsAsync();

            deepLinkViewModel = new DeepLinkViewModel(new DeepLinkViewManager(this), new DeepLinkServiceProvider());
            deepLinkViewModel.Initialize();
        }

        protected override void OnDestroy()
        {
            deepLinkViewModel?.Dispose();
            FeatureService.FeatureTabActivated -= OnFeatureTabActivated;
            base.OnDestroy();
        }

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

        public static void Show(Context context)
        {
            var intent = new Intent(context, typeof(MainActivity));
            intent.AddFlags(ActivityFlags.ClearTop);
            context.StartActivity(intent);
        }
    }
}
