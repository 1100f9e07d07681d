/*
 * Supplies the three pages of the profile pager and their tab titles. ProfilePagerAdapter builds
 * one fragment per position for a ViewPager2, and CustomStrategy, as a TabLayoutMediator strategy,
 * labels tabs by the same positions. Positions 0, 1 and 2 must therefore stay in step in both
 * switches: profile, activity feed, friends.
 */
using System;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.ViewPager2.Adapter;
using Google.Android.Material.Tabs;
using Java.Interop;
using static Android.Provider.CallLog;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class ProfilePagerAdapter : FragmentStateAdapter
    {
        /// <summary>
        /// Holds the fragment most recently built by CreateFragment, which overwrites it on each
        /// call and returns it.
        /// </summary>
        protected AndroidX.Fragment.App.Fragment fragment = new AndroidX.Fragment.App.Fragment();
        /// <summary>
        /// Fixes the page count at three, matching the cases in both switches below.
        /// </summary>
        public override int ItemCount => 3;
        public ProfilePagerAdapter(FragmentManager fragmentManager, Lifecycle lifecycle) : base(fragmentManager, lifecycle)
        {
        }
        public override AndroidX.Fragment.App.Fragment CreateFragment(int position)
        {
            switch (position)
            {
                case 0:
                    this.fragment = PersonalProfileTabFragment.NewInstance();
                    break;
                case 1:
                    this.fragment = ActivityFeed.ActivityFeedFragment.NewInstance();
                    break;
                case 2:
                    this.fragment = FriendListViewFragment.NewInstance();
                    break;
            }
            return this.fragment;
        }
    }

    public class CustomStrategy : Java.Lang.Object, TabLayoutMediator.ITabConfigurationStrategy
    {
        public void OnConfigureTab(TabLayout.Tab tab, int pos)
        {
            switch (pos)
            {
                case 0:
                    tab.SetText("Profile");
                    break;
                case 1:
                    tab.SetText("Activity");
                    break;
                case 2:
                    tab.SetText("Friends");
                    break;
            }
        }
    }
}
