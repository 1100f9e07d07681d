/*
 * Opens the public profile screen. Its fragment is PublicProfileFragment, shown either with no
 * profile id or with a given social profile id passed as an intent extra.
 */
using Android.App;
using Android.Content;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Activities;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;

namespace CyleRa.Droid.Social.ProfileScreen
{
    [Activity]
    public class PublicProfileActivity : BasePublicProfileActivity
    {
        /// <summary>
        /// Each call returns a new fragment that uses the parameterless constructor.
        /// </summary>
        public override BasePublicProfileFragment GetBasePublicProfileFragment() => new PublicProfileFragment();

        public static void Show(Context context)
        {
            Intent intent = new Intent(context, typeof(PublicProfileActivity));
            context.StartActivity(intent);
        }

        public static void Show(Context context, long socialProfileId)
        {
            Intent intent = new Intent(context, typeof(PublicProfileActivity));
            // The id travels under the key "SocialProfileIdExtra", so the reading side must use
            // the same string. The one-argument Show sets no id.
            intent.PutExtra("SocialProfileIdExtra", socialProfileId);
            context.StartActivity(intent);
        }
    }
}
