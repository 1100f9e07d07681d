/*
 * Supplies the public profile screen's services and navigation for this app. Each service property
 * is looked up again from Bootstrapping.Locator on every access. Opening the personal profile
 * starts PersonalProfileActivity for a result under request code 10. When that activity returns
 * Result.Ok, the view model reloads the profile so that changes made there appear. Several
 * navigation hooks are left empty.
 */
using Android.App;
using Android.Content;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;
using CyleRa.Social.Media;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen;
using Cylera.Social.Model;
using Cylera.Social.Services;
using AndroidX.Fragment.App;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class PublicProfileFragment : BasePublicProfileFragment
    {
        /// <summary>
        /// Tags the personal profile request so that OnActivityResult can tell its result apart
        /// from other results.
        /// </summary>
        public const int OnProfileUpdateRequestCode = 10;
        public PublicProfileFragment()
        {
        }

        public PublicProfileFragment(int profileId) : base(profileId)
        {
        }

        protected override IAuthenticationService AuthenticationService =>
            Bootstrapping.Locator.Get<IAuthenticationService>();

        protected override ISocialProfileService SocialProfileService => Bootstrapping.Locator.Get<ISocialProfileService>();

        protected override IFriendRequestService FriendRequestService => Bootstrapping.Locator.Get<IFriendRequestService>();

        protected override IBitmapPhotoRepository BitmapPhotoRepository => Bootstrapping.Locator.Get<IBitmapPhotoRepository>();

        protected override ISocialGeneralProviderService GeneralProviderService =>
            Bootstrapping.Locator.Get<ISocialGeneralProviderService>();


        public override void OnNotAuthenticated()
        {
            //do nothing
        }

        public override void OnShowPersonalProfileView()
        {
            var intent = new Intent(Context, typeof(PersonalProfileActivity));
            StartActivityForResult(intent, OnProfileUpdateRequestCode);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // A reload happens only when both the request code and an OK result match, so
            // cancelled or unrelated results are ignored. The null-conditional skips the reload
            // when there is no view model.
            if (requestCode == OnProfileUpdateRequestCode && resultCode == (int)Result.Ok)
            {
                ProfileViewModel?.ReloadProfile();
            }
        }

        public override void OnShowFriendListView()
        {
            FriendListActivity.ShowFriendList(Context, ProfileViewModel.Profile.ProfileId);
        }

        public override void OnShowScorecardsView()
        {
            //do nothing 

        }

        public override void OnShowReservationHistoryView()
        {
            //do nothing
        }

    }
}
