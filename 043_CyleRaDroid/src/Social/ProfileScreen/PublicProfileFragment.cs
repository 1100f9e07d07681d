/*
 * A profile page for any user, as seen by the current user. Services come from the Locator. When
 * the profile arrives, owner or viewer analytics are chosen by whether it belongs to the current
 * user. Editing goes to PersonalProfileActivity for a result, and an Ok result with this
 * fragment's request code reloads the profile. Styling runs twice: once when the view is created,
 * and again when SetView shows a PublicUserProfileView, which is when the count labels are found.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Google.Android.Material.AppBar;
using CyleRa.Business;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Social.Media;
using Cylera.Social.Model;
using Cylera.Social.Services;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen;
using CyleRa.Droid.Social.Friends;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Views;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using ActivityUtil = CyleRa.Droid.Util.ActivityUtil;

namespace CyleRa.Droid.Social.ProfileScreen
{
    public class PublicProfileFragment : BasePublicProfileFragment
    {
        /// <summary>
        /// Sent with the personal profile request and checked again in OnActivityResult, so the two
        /// must match.
        /// </summary>
        public const int OnProfileUpdateRequestCode = 10;
        private TextView friendCountLabel;
        private TextView averageScoreLabel;
        private TextView roundPlayCountLabel;
        private Toolbar toolbar;

        private ImageView placeHolderProfile;
        private ImageView userPhotoImageView;

        private CollapsingToolbarLayout collapsingT;
        /// <summary>
        /// Each service is resolved from the Locator on every read.
        /// </summary>
        protected override IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        protected override ISocialProfileService SocialProfileService => Locator.Get<ISocialProfileService>();
        protected override IFriendRequestService FriendRequestService => Locator.Get<IFriendRequestService>();
        protected override IBitmapPhotoRepository BitmapPhotoRepository => Locator.Get<IBitmapPhotoRepository>();
        protected override ISocialGeneralProviderService GeneralProviderService => Locator.Get<ISocialGeneralProviderService>();

        public PublicProfileFragment()
        {
        }

        /// <summary>
        /// The profile id is passed only to the base constructor; this class keeps no copy.
        /// </summary>
        public PublicProfileFragment(int profileId)
            : base(profileId)
        {
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        public override void OnSocialProfileReceived(SocialProfile socialProfile)
        {
            base.OnSocialProfileReceived(socialProfile);
            // IsCurrentUser is read after the base has handled the profile, and it picks which of
            // the two analytics screens is reported.
            if (ProfileViewModel.IsCurrentUser)
            {
                AppAnalytics.ReportProfileOwnerScreen();
            }
            else
            {
                AppAnalytics.ReportProfileViewerScreen();
            }
        }

        /// <summary>
        /// Overridden with no body, so losing authentication triggers nothing here.
        /// </summary>
        public override void OnNotAuthenticated()
        {
        }

        public override void OnShowPersonalProfileView()
        {
            Intent changeProfileIntent = new Intent(Context, typeof(PersonalProfileActivity));
            // Started for a result so that a saved edit can refresh this screen when the user
            // comes back.
            StartActivityForResult(changeProfileIntent, OnProfileUpdateRequestCode);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // Any other request code or result is ignored, and the base handler is not called.
            if (requestCode == OnProfileUpdateRequestCode && resultCode == (int)Result.Ok)
            {
                // The null-conditional skips the reload if the view model is gone.
                ProfileViewModel?.ReloadProfile();
            }
        }

        public override void OnShowFriendListView()
        {
            // Uses the loaded profile's id, so the profile must have been received before this is
            // called.
            FriendListViewFragmentHelper.ShowFriendList(Context, ProfileViewModel.Profile.ProfileId);
        }

        /// <summary>
        /// Scorecards and reservation history have no screen here; both overrides are empty.
        /// </summary>
        public override void OnShowScorecardsView()
        {
        }

        public override void OnShowReservationHistoryView()
        {
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);

            placeHolderProfile = view.FindViewById<ImageView>(Resource.Id.png_defaultProfile);
            // The default photo becomes the favicon, fitted to the view with 40 pixels of top
            // padding.
            placeHolderProfile.SetImageResource(Resource.Drawable.favicon);
            placeHolderProfile.SetScaleType(ImageView.ScaleType.FitCenter);
            placeHolderProfile.SetPadding(0, 40, 0, 0);
            userPhotoImageView = view.FindViewById<ImageView>(Resource.Id.iv_userPhoto);

            collapsingT = view.FindViewById<CollapsingToolbarLayout>(Resource.Id.collapsingToolbar);
            SetStyles();
        }

        /// <summary>
        /// With false, it styles the toolbar, both buttons and the collapsing bar. With true, it
        /// link-styles the three count labels, which exist only after SetView has found them.
        /// </summary>
        private void SetStyles(bool afterProfileLoaded = false)
        {
            if (!afterProfileLoaded)
            {
                ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, Activity);
                ButtonStyles.SetPrimaryStyle(ProfileActionButton);
                ButtonStyles.SetPrimaryStyle(EditUserPhotoButton);
                collapsingT.SetBackgroundColor(DroidColors.BrandPrimary);
            }
            else
            {
                TextViewStyles.SetLinkStyle(friendCountLabel);
                TextViewStyles.SetLinkStyle(averageScoreLabel);
                TextViewStyles.SetLinkStyle(roundPlayCountLabel);
            }
        }

        protected override void SetView(View newView, bool animated = true, float duration = 0.3f, float? margins = null)
        {
            base.SetView(newView, animated, duration, margins);
            // Only a PublicUserProfileView carries the count labels and play-style options, so
            // other views get just the base behaviour.
            if (newView is PublicUserProfileView pv)
            {
                // The labels are looked up from the fragment's root View, not from newView, so
                // they must be reachable from it.
                friendCountLabel = View.FindViewById<TextView>(Resource.Id.tv_friendCountLabel);
                averageScoreLabel = View.FindViewById<TextView>(Resource.Id.tv_averageScoreLabel);
                roundPlayCountLabel = View.FindViewById<TextView>(Resource.Id.tv_roundPlayCountLabel);
                InvokeActionOnMainThread(() =>
                {
                    pv.PlayStyleOptionsView.OptionsPlayStyle();
                });
                // Called only after the three labels are assigned, so the link styling has
                // something to apply to.
                SetStyles(true);
            }
        }

        /// <summary>
        /// The base setup is replaced: views are looked up and only the edit-photo button is
        /// hidden, so visitors cannot change the photo.
        /// </summary>
        protected override void SetupUserPhotoView(View view, ViewGroup container)
        {
            UserPhotoView = view.FindViewById<ImageView>(Resource.Id.iv_userPhoto);
            EditUserPhotoButton = view.FindViewById<Button>(Resource.Id.btn_editPhoto);
            EditUserPhotoProgressbar = view.FindViewById<ProgressBar>(Resource.Id.pb_editPhoto);
            EditUserPhotoButton.Visibility = ViewStates.Gone;
        }
    }
}
