/*
 * Adapts the personal activity feed fragment for this app. It supplies the base class's services
 * from the service locator, records a screen view on every resume, and opens tapped destinations
 * as in-app deep links or through the system.
 */
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using CyleRa.ActivityFeed.Client;
using CyleRa.ActivityFeed.Droid.ActivityFeed.Fragments;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.DeepLinking.Util;
using CyleRa.Compete.Services.Analytics.Util;
using static CyleRa.Compete.Services.Analytics.Compete;
using CyleRa.Social.Media;
using CyleRa.Social.Services;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Compete.Droid.Features.ActivityFeed
{
    public class ActivityFeedFragment : BasePersonalActivityFeedFragment
    {
        #region Overrides

        /// <summary>
        /// These properties are expression-bodied, so each read asks the Locator again instead of
        /// caching an instance.
        /// </summary>
        protected override IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        protected override IActivityFeedService ActivityFeedService => Locator.Get<IActivityFeedService>();
        protected override ISocialProfileService SocialProfileService => Locator.Get<ISocialProfileService>();
        protected override IBitmapPhotoRepository BitmapPhotoRepository => Locator.Get<IBitmapPhotoRepository>();

        #endregion

        public ActivityFeedFragment()
        {
        }

        public ActivityFeedFragment(System.IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        /// <summary>
        /// Returns a fragment whose arguments are an empty, non-null Bundle, unlike
        /// ActivityFeedActivity, which passes the Intent's extras through.
        /// </summary>
        public static ActivityFeedFragment NewInstance()
        {
            var args = new Bundle();
            var fragment = new ActivityFeedFragment
            {
                Arguments = args
            };
            return fragment;
        }

        public override void OnResume()
        {
            base.OnResume();
            Analytics.SetScreen(ScreenName.ProfileActivity);
        }

        public override void OnOpenDestination(string destinationUrl)
        {
            // Links that the deep-link helper handles stop here. Any other URL goes to Android as
            // an ACTION_VIEW Intent, so whichever installed app claims the URL can open it.
            if (DeepLinkUtil.TryOpenUrl(destinationUrl)) return;

            var action = new Intent(Intent.ActionView, Uri.Parse(destinationUrl));
            StartActivity(action);
        }

        public override void OnShowLoginView()
        {
        }
    }
}
