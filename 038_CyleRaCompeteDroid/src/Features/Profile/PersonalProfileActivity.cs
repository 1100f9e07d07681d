/*
 * Hosts the personal profile screen: once the base activity's OnCreate has run, it creates a
 * PersonalProfileFragment and pushes it onto the activity's fragment stack.
 */
using Android.App;
using Android.OS;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Activities;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;
using AndroidX.Fragment.App;

namespace CyleRa.Compete.Droid.Features.Profile
{
    [Activity]
    public class PersonalProfileActivity : ProfileScreenActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var baseProfileFragment = PersonalProfileFragment.NewInstance();

            PushFragment(baseProfileFragment);
        }

    }
}
