using Android.App;
using Android.Views;
using CyleRa.Business;
using CyleRa.Droid.Fragments;
using CyleRa.Droid.Social.ProfileScreen;
using Host;
using Xunit;

namespace Tests.CourseAppRewards
{
    /// <summary>
    /// The main screen's home button opens the side menu: the signed-in golfer's greeting over the
    /// menu features, and the greeting leads to the golfer's own profile.
    /// </summary>
    [Collection("CompeteLocator")]
    public class SideMenuTests
    {
        [Fact]
        public void TheHomeButtonOpensTheMenuAndTheGreetingOpensTheGolfersProfile()
        {
            try
            {
                var main = FriendsScreenTests.StartApp();
                Locator.RegisterInstance(FriendsScreenTests.SignedIn().Object);

                main.OnOptionsItemSelected(new HostMenuItem(Android.Resource.Id.Home));
                ActivityThread.RunUntilIdle();

                Assert.Contains(main.SupportFragmentManager.Fragments, f => f is MenuFragment);
                var menu = ActivityThread.DumpScreen();
                Assert.Contains("TextView #greeting_text \"Pat\"", menu);
                Assert.Contains("TextView #menu_item_label \"Store\"", menu);
                AppHost.Execute("tap user_greeting_block");

                Assert.IsType<PersonalProfileActivity>(ActivityThread.CurrentActivity);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
