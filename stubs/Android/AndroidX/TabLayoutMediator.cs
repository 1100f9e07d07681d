// Stands in for more of Material's TabLayoutMediator and AndroidX.Fragment (Xamarin.Google.Android.
// Material, Xamarin.AndroidX.Fragment) for Compete's personal profile pages (038): the mediator
// gives the tab bar one tab per page of the pager's adapter, titled by its strategy; selecting a
// tab turns the pager and turning the pager selects its tab. A fragment's own lifecycle object.
namespace Google.Android.Material.Tabs
{
    public partial class TabLayoutMediator
    {
        readonly TabLayout tabLayout;
        readonly AndroidX.ViewPager2.Widget.ViewPager2 viewPager;
        readonly ITabConfigurationStrategy strategy;

        public TabLayoutMediator (TabLayout tabLayout, AndroidX.ViewPager2.Widget.ViewPager2 viewPager, ITabConfigurationStrategy strategy)
        {
            this.tabLayout = tabLayout;
            this.viewPager = viewPager;
            this.strategy = strategy;
        }

        public void Attach ()
        {
            for (int i = 0; i < (viewPager.Adapter?.ItemCount ?? 0); i++) {
                var tab = tabLayout.NewTab ();
                strategy.OnConfigureTab (tab, i);
                tabLayout.AddTab (tab);
            }
            tabLayout.TabSelected += (sender, e) => viewPager.CurrentItem = e.Tab.Position;
            viewPager.RegisterOnPageChangeCallback (new PageCallback (tabLayout));
        }

        sealed class PageCallback : AndroidX.ViewPager2.Widget.ViewPager2.OnPageChangeCallback
        {
            readonly TabLayout tabLayout;

            public PageCallback (TabLayout tabLayout)
            {
                this.tabLayout = tabLayout;
            }

            public override void OnPageSelected (int position) => tabLayout.GetTabAt (position)?.Select ();
        }
    }
}

namespace AndroidX.Fragment.App
{
    public partial class Fragment
    {
        AndroidX.Lifecycle.Lifecycle lifecycle;

        public virtual AndroidX.Lifecycle.Lifecycle Lifecycle => lifecycle ??= new AndroidX.Lifecycle.LifecycleRegistry ();
    }
}
