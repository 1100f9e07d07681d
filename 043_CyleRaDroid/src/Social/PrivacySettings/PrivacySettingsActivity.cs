/*
 * A bare host activity for the privacy settings screen. OnCreate loads a container layout and
 * places a new PrivacySettingsFragment in it, and Show opens the activity from any context.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using CyleRa.Mobile.Social.Droid.PrivacySettings;

namespace CyleRa.Droid.Social.PrivacySettings
{
    [Activity]
    public class PrivacySettingsActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_fragment);
            var fragment = PrivacySettingsFragment.NewInstance();
            // Extras from the starting intent become the fragment's arguments; Show adds none, so
            // through Show this is whatever the intent carries.
            fragment.Arguments = Intent.Extras;
            // Replace rather than Add, so any fragment already in the container is swapped out.
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.container, fragment).Commit();
        }

        public static void Show(Context context)
        {
            Intent intent = new Intent(context, typeof(PrivacySettingsActivity));
            context.StartActivity(intent);
        }
    }
}
