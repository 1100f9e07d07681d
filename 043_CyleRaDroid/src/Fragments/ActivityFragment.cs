/*
 * Adapts the base personal activity feed fragment to this app by resolving its services from
 * Locator, sending destination URLs to the deep-link service and login requests to LoginActivity.
 * It also reports the activity screen to analytics when the fragment becomes visible: on start for
 * zones other than Root, and whenever the user-visible hint is set to true.
 */
using Android.App;
using Android.Content;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.ActivityFeed.Client;
using CyleRa.ActivityFeed.Droid.ActivityFeed.Fragments;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Droid.Setup;
using CyleRa.Social.Media;
using CyleRa.Social.Services;

namespace CyleRa.Droid.Fragments
{
    public class ActivityFragment : BasePersonalActivityFeedFragment, IFeatureFragment
    {
        public GnFeatureZone Zone { get; set; }

        #region IActivityFeedFragment Properties

        /// <summary>
        /// Each service is looked up through Locator on every property read rather than cached in a
        /// field.
        /// </summary>
        protected override IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        protected override IActivityFeedService ActivityFeedService => Locator.Get<IActivityFeedService>();
        protected override ISocialProfileService SocialProfileService => Locator.Get<ISocialProfileService>();
        protected override IBitmapPhotoRepository BitmapPhotoRepository => Locator.Get<IBitmapPhotoRepository>();

        #endregion

        public static ActivityFragment NewInstance()
        {
            return new ActivityFragment();
        }

        #region IActivityFeedFragment Methods

        public override void OnOpenDestination(string destinationUrl)
        {
            var deepLinkService = Locator.Get<IDeepLinkService>();
            // The success flag and resolved deep link are not checked, so this method takes no
            // further action whether or not the URL opened.
            deepLinkService.TryOpenDeepLink(destinationUrl, out var deepLink);
        }

        public override void OnShowLoginView()
        {
            LoginActivity.Show(this.Activity);
        }

        #endregion

        #region BaseFragment Methods

        public override void OnStart()
        {
            base.OnStart();

            // Root-zone fragments skip this, so for them the report depends on the user-visible
            // hint setter instead.
            if (Zone != GnFeatureZone.Root) OnViewVisible();
        }

        public override bool UserVisibleHint
        {
            get { return base.UserVisibleHint; }
            set
            {
                base.UserVisibleHint = value;
                // The hint is read back after assigning it, so the report fires on each assignment
                // of true, including repeated ones.
                if (UserVisibleHint) OnViewVisible();
            }
        }
        #endregion

        /// <summary>
        /// Virtual so subclasses can replace or extend what happens when the fragment becomes
        /// visible.
        /// </summary>
        protected virtual void OnViewVisible()
        {
            AppAnalytics.ReportActivityScreen();
        }
    }
}
