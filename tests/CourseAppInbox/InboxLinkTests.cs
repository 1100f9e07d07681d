using System;
using System.IO;
using System.Reactive.Linq;
using Android.App;
using CyleRa.Business;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Droid.Inbox;
using CyleRa.Droid.Inbox.Fragments;
using Google.Android.Material.Tabs;
using Host;
using Xunit;

namespace Tests.CourseAppInbox
{
    /// <summary>
    /// An inbox link opened in the app shows the inbox on the link's tab.
    /// </summary>
    [Collection("CompeteLocator")]
    public class InboxLinkTests
    {
        [Fact]
        public void APromotionsLinkOpensTheInboxOnItsPromotionsTabAndATapChoosesNotifications()
        {
            var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            try
            {
                // The intro once, so that the next start goes to the main screen.
                Akavache.BlobCache.Secure.InvalidateAll().Wait();
                AppHost.Start("course", AppHost.FindRoot(), data);
                ActivityThread.Stop();
                AppHost.Start("course", AppHost.FindRoot(), data);

                Locator.Get<IDeepLinkService>().TryOpenDeepLink("https://www.cylera.example/inbox/promotions");
                ActivityThread.RunUntilIdle();

                var inbox = Assert.IsType<InboxActivity>(ActivityThread.CurrentActivity);
                var tabs = inbox.FindViewById<TabLayout>(CyleRa.Resource.Id.inbox_tabs);
                Assert.Equal("Promotions", tabs.GetTabAt(tabs.SelectedTabPosition).Text);
                var page = (InboxFragment)inbox.SupportFragmentManager.FindFragmentById(inbox.FragmentContainerId);
                Assert.IsType<PromotionsFragment>(page.ChildFragmentManager.FindFragmentById(CyleRa.Resource.Id.inbox_tab_container));

                // The other tab, shown by its text, is chosen by a tap.
                AppHost.Execute("tap \"Notifications\"");
                Assert.IsType<NotificationsFragment>(page.ChildFragmentManager.FindFragmentById(CyleRa.Resource.Id.inbox_tab_container));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
