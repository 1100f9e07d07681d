/*
 * Profile screen activity that pushes a new PersonalProfileFragment through the inherited
 * PushFragment each time the activity is created.
 */
using CyleRa.Mobile.Social.Droid.ProfileScreen.Activities;

using AndroidX.AppCompat.App;
using Android.OS;

namespace CyleRa.Droid.Social.ProfileScreen
{

    [Android.App.Activity]
    public class PersonalProfileActivity : ProfileScreenActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var profileFragment = PersonalProfileFragment.NewInstance();
            PushFragment(profileFragment);
        }
    }
}
