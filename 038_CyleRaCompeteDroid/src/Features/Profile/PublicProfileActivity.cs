/*
 * Opens the public profile screen and gives the base activity a PublicProfileFragment through its
 * factory override. Two static Show overloads start the activity from any Context. One adds no
 * extras, and the other passes a social profile id as a long extra.
 */
using Android.App;
using Android.Content;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Activities;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;

namespace CyleRa.Compete.Droid.Features.Profile
{
    [Activity]
    public class PublicProfileActivity : BasePublicProfileActivity
    {
        public override BasePublicProfileFragment GetBasePublicProfileFragment()
        {
            return new PublicProfileFragment();
        }

        public static void Show(Context context)
        {
            var intent = new Intent(context, typeof(PublicProfileActivity));

            context.StartActivity(intent);
        }

        public static void Show(Context context, long socialProfileId)
        {
            var intent = new Intent(context, typeof(PublicProfileActivity));

            intent.PutExtra("SocialProfileIdExtra", socialProfileId);

            context.StartActivity(intent);
        }
    }
}
