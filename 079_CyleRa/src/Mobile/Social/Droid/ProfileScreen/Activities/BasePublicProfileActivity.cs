/*
 * Base activity for viewing a public profile. On first creation it reads a profile id from the
 * intent extras, gives it to the subclass's fragment and pushes that fragment.
 */
using Android.OS;
using Android.Runtime;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Activities
{
   
    public abstract class BasePublicProfileActivity : ProfileScreenActivity
    {
        
        public const string SocialProfileIdExtra = "SocialProfileIdExtra";

        protected BasePublicProfileActivity()
        {

        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (savedInstanceState != null)
            {
                return;
            }

            var profileId = Intent?.Extras?.GetLong(SocialProfileIdExtra, -1);


            var fragment = GetBasePublicProfileFragment();
            // -1 is the default for a missing extra and means no id, so ProfileId stays null and
            // the fragment loads its profile without one.
            if (profileId.HasValue && profileId.Value != -1)
            {
                fragment.ProfileId = profileId;
            }
            PushFragment(fragment);
        }

        public abstract BasePublicProfileFragment GetBasePublicProfileFragment();
    }
}
