using System;
using System.IO;
using System.Reactive.Linq;
using Android.App;
using CyleRa.Business;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Droid.OnlineStore;
using CyleRa.Droid.OnlineStore.Fragments;
using CyleRa.Droid.OnlineStore.Fragments.GiftCertificates;
using CyleRa.Droid.OnlineStore.Fragments.Membership;
using Google.Android.Material.Tabs;
using Host;
using Xunit;

namespace Tests.CourseAppStore
{
    /// <summary>
    /// A store link opened in the app shows the store on its memberships tab, for the link's courses.
    /// </summary>
    [Collection("CompeteLocator")]
    public class OnlineStoreLinkTests
    {
        [Fact]
        public void AStoreLinkOpensTheStoreOnItsMembershipsTabForTheLinksCourses()
        {
            var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            try
            {
                // The intro once, so that the next start goes to the main screen.
                Akavache.BlobCache.Secure.InvalidateAll().Wait();
                AppHost.Start("course", AppHost.FindRoot(), data);
                ActivityThread.Stop();
                AppHost.Start("course", AppHost.FindRoot(), data);

                Locator.Get<IDeepLinkService>().TryOpenDeepLink("https://www.cylera.example/onlinestore/facility/12,34");
                ActivityThread.RunUntilIdle();

                var store = Assert.IsType<OnlineStoreActivity>(ActivityThread.CurrentActivity);
                var tabs = store.FindViewById<TabLayout>(CyleRa.Droid.Resource.Id.tabbarOnlineStore);
                Assert.Equal(2, tabs.TabCount);
                Assert.Equal("MEMBERSHIP", tabs.GetTabAt(tabs.SelectedTabPosition).Text);
                var page = Assert.IsType<OnlineStoreFragment>(store.SupportFragmentManager.FindFragmentById(store.FragmentContainerId));
                Assert.Equal(new[] { 12, 34 }, page.Arguments.GetIntArray(OnlineStoreFragment.FacilityIdsKey));
                // Its tabs list the link's courses' memberships and gift certificates.
                var tabPages = store.FindViewById<AndroidX.ViewPager.Widget.ViewPager>(CyleRa.Droid.Resource.Id.pagerOnlineStore).Adapter as AndroidX.Fragment.App.FragmentStatePagerAdapter;
                Assert.Equal(new[] { 12, 34 }, Assert.IsType<MembershipsFragment>(tabPages.GetItem(0)).Arguments.GetIntArray(MembershipsFragment.FacilityIdsKey));
                Assert.Equal(new[] { 12, 34 }, Assert.IsType<GiftCertificatesFragment>(tabPages.GetItem(1)).Arguments.GetIntArray(GiftCertificatesFragment.FacilityIdsKey));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // Details the system makes again after recreation (parameterless, without their view models) leave for the store's list.
        [Fact]
        public void MembershipDetailsMadeAgainWithoutTheirViewModelsLeaveForTheStoresList()
        {
            var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            try
            {
                var app = AppHost.CreateApplication("course", AppHost.FindRoot(), data);
                OnlineStoreActivity.Show(app, 0, new[] { 12 });
                ActivityThread.RunUntilIdle();
                var store = Assert.IsType<OnlineStoreActivity>(ActivityThread.CurrentActivity);

                store.SupportFragmentManager.BeginTransaction()
                    .Replace(store.FragmentContainerId, new MembershipDetailsFragment()).AddToBackStack(null).Commit();
                ActivityThread.RunUntilIdle();

                Assert.IsType<OnlineStoreFragment>(store.SupportFragmentManager.FindFragmentById(store.FragmentContainerId));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
