using System.Linq;
using Android.App;
using Android.Content;
using CyleRa.Business;
using CyleRa.Droid;
using Android.Views;
using CyleRa.Droid.Fragments;
using Host;
using Tests.CourseAppRewards;
using Xunit;

namespace Tests.CourseAppNav
{
    /// <summary>
    /// The main screen as its tab bar's view model drives it: feature activations from links and
    /// notifications and the side menu's account entry.
    /// </summary>
    [Collection("CompeteLocator")]
    public class MainScreenTests
    {
        [Fact]
        public void ANotificationsPaymentsLinkOpensManagePaymentsOverTheTabs()
        {
            try
            {
                var main = FriendsScreenTests.StartApp();

                // The notification's intent (through the launcher) brings the main screen back with its link.
                main.StartActivity(new Intent(main, typeof(MainActivity)).AddFlags(ActivityFlags.ClearTop)
                    .PutExtra("Url", "https://www.cylera.example/account/payments"));
                ActivityThread.RunUntilIdle();

                main = Assert.IsType<MainActivity>(ActivityThread.CurrentActivity);
                Assert.IsType<CyleRa.Droid.Fragments.PaymentManagerFragment>(main.SupportFragmentManager.FindFragmentById(main.FragmentContainerId));
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        [Fact]
        public void TheMenusAccountEntryOpensSettingsForASignedInGolfer()
        {
            try
            {
                var main = FriendsScreenTests.StartApp();
                Locator.RegisterInstance(FriendsScreenTests.SignedIn().Object);
                main.OnOptionsItemSelected(new HostMenuItem(Android.Resource.Id.Home));
                ActivityThread.RunUntilIdle();

                AppHost.Execute("tap toggle_login_button");

                var settings = Assert.IsType<SettingsActivity>(ActivityThread.CurrentActivity);
                Assert.IsType<SettingsFragment>(settings.SupportFragmentManager.Fragments.Single());
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
