/*
 * Hosts the online store as tabs over a ViewPager, with the pages built from the view model's tab
 * list. OnCreate reads the default tab index and facility ids from the arguments and starts the
 * view model's InitAsync. OnCreateView styles the tab bar, and OnViewCreated starts
 * RefreshTabsAsync, which waits for that same task before building the pager adapter. Tab
 * selection callbacks bold the selected label and remember the tab so a rebuild can select it
 * again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Animation;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ViewPager.Widget;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.OnlineStore.ViewModels;
using CyleRa.Droid.Base;
using CyleRa.Droid.Fragments.Subnavigation;
using CyleRa.Droid.Setup;
using CyleRa.Droid.Views.Common;
using CyleRa.Mobile.AppTheme.Droid;
using Google.Android.Material.AppBar;
using Google.Android.Material.Tabs;
using Java.Lang;
using Color = Android.Graphics.Color;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace CyleRa.Droid.OnlineStore.Fragments
{
    public class OnlineStoreFragment : BaseFragment, IFeatureFragment, TabLayout.IOnTabSelectedListener
    {
        public const string ActiveTabByDefaultKey = "ActiveTabByDefaultKey";
        public const string FacilityIdsKey = "FacilityIdsKey";

        private int _activeTabByDefault;

        private Task _initTask;

        private IEnumerable<int> _facilityIds;

        protected SubnavigationAdapter viewPagerAdapter;
        protected CustomViewPager viewPager;
        protected TabLayout tabbarLayout;
        protected AppBarLayout appBar;

        protected TabLayout.Tab selectedTab;

        public string Title { get; set; }

        public GnFeatureZone Zone { get; set; }

        protected OnlineStoreViewModel ViewModel { get; set; }

        protected new Toolbar Toolbar { get; set; }

        #region BaseFragment Overrides
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _activeTabByDefault = Arguments.GetInt(ActiveTabByDefaultKey, 0);

            // A missing key becomes an empty sequence, so InitAsync never receives null from here.
            _facilityIds = Arguments.GetIntArray(FacilityIdsKey) ?? Enumerable.Empty<int>();

            ViewModel = CreateViewModel();

            // Not awaited here; RefreshTabsAsync awaits it before reading the tabs.
            _initTask = ViewModel.InitAsync(_facilityIds);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var activity = Activity as OnlineStoreActivity;
            var view = inflater.Inflate(CyleRa.Droid.Resource.Layout.fragment_online_store, container, false);

            activity.Toolbar.Title = ViewModel.PageTitle;

            viewPager = view.FindViewById<CustomViewPager>(CyleRa.Droid.Resource.Id.pagerOnlineStore);

            tabbarLayout = view.FindViewById<TabLayout>(CyleRa.Droid.Resource.Id.tabbarOnlineStore);

            tabbarLayout.AddOnTabSelectedListener(this);

            tabbarLayout.SetTabTextColors((int)Color.Gray, (int)Color.Black);
        
            tabbarLayout.SetSelectedTabIndicatorColor((int)DroidColors.BrandSecondary);
            
            tabbarLayout.SetBackgroundColor(Color.Transparent);

            tabbarLayout.TabRippleColor = null;

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Runs on the main thread, and RefreshTabsAsync touches views directly. It reads
            // ViewModel.Tabs once loading has completed.
            _ = RefreshTabsAsync();
        }

        #endregion
        void ActivateDefaultTab()
        {
            // The requested default is used once and then reset to 0. After that, a tab chosen
            // by the user takes priority when tabs are rebuilt.
            if (_activeTabByDefault > 0 && tabbarLayout.TabCount > _activeTabByDefault)
            {
                // Example: a default of 2 with three tabs selects the third tab. A default of 2
                // with only two tabs skips this branch and falls back to the remembered tab, if
                // there is one.
                tabbarLayout.GetTabAt(_activeTabByDefault).Select();
                _activeTabByDefault = 0;
            }
            else if (selectedTab != null)
            {
                // Uses the remembered tab's position to pick the matching tab in the rebuilt bar.
                tabbarLayout.GetTabAt(selectedTab.Position).Select();
            }
        }

        public virtual async Task RefreshTabsAsync()
        {
            await _initTask;

            // Copied to a list so the same snapshot feeds both the adapter and the empty check
            // below.
            var tabList = ViewModel.Tabs.ToList();

            // Create and assign data on Primary ViewPager
            viewPagerAdapter = new SubnavigationAdapter(Context, ChildFragmentManager);
            viewPagerAdapter.LoadTabs(tabList);
            viewPager.OffscreenPageLimit = 0;
            viewPager.Adapter = viewPagerAdapter;
            // SetupWithViewPager recreates the tabs from the adapter's pages, which is why the
            // default or remembered tab is applied afterwards.
            tabbarLayout.SetupWithViewPager(viewPager);

            ActivateDefaultTab();

            var showTabs = tabList.Count > 0;

            // With no tabs, the bar is removed from layout, although the fade below still runs on
            // it.
            tabbarLayout.Visibility = showTabs ? ViewStates.Visible : ViewStates.Gone;

            // Fades the tab bar from transparent to opaque over 300 ms every time the tabs are
            // rebuilt.
            ObjectAnimator.OfFloat(tabbarLayout, "alpha", 0, 1).SetDuration(300).Start();
        }

        /// <summary>
        /// Overridable so that a subclass can supply its own view model; by default it comes from
        /// the service locator.
        /// </summary>
        protected virtual OnlineStoreViewModel CreateViewModel() => Locator.Get<OnlineStoreViewModel>();

        public void OnTabReselected(TabLayout.Tab tab)
        {
        }

        public void OnTabSelected(TabLayout.Tab tab)
        {
            // Reaches into TabLayout's own view tree. Child 0 is the tab strip, its child at the
            // tab's position is the tab view, and that view's child 1 is taken as the label. A
            // different structure makes these casts throw.
            var vg = (ViewGroup)((ViewGroup)tabbarLayout.GetChildAt(0)).GetChildAt(tab.Position);
            var tabLabel = (TextView)vg.GetChildAt(1);
            tabLabel.SetTypeface(tabLabel.Typeface, TypefaceStyle.Bold);

            // Remembered so ActivateDefaultTab can select the same position after the tabs are
            // rebuilt.
            selectedTab = tab;
        }

        public void OnTabUnselected(TabLayout.Tab tab)
        {
            var vg = (ViewGroup)((ViewGroup)tabbarLayout.GetChildAt(0)).GetChildAt(tab.Position);
            var tabLabel = (TextView)vg.GetChildAt(1);
            // Passing null restores the default typeface instead of keeping the label's current
            // family.
            tabLabel.SetTypeface(null, TypefaceStyle.Normal);
        }
    }
}
