using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Account;
using CyleRa.Compete.Droid.Features.Profile;
using CyleRa.Social.Droid.Notifications;
using CyleRa.Social.Media;
using CyleRa.Social.ViewModels.Notifications;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Services;

namespace CyleRa.Compete.Droid.Features.Notifications
{
    /// <summary>
    /// Compete's notifications: friend requests and the other social notifications over the services
    /// the app registers. Compete books no tee times, so the reservation and course actions of the
    /// course app do nothing here.
    /// </summary>
    public class CompeteNotificationFragment : BaseNotificationFragment, INotificationsServiceProvider
    {
        public override INotificationsServiceProvider ServiceProvider => this;

        public IFriendRequestService FriendRequestService => Locator.Get<IFriendRequestService>();

        public IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();

        public IBitmapPhotoRepository BitmapPhotoRepository => Locator.Get<IBitmapPhotoRepository>();

        public IInvitePlayService InvitePlayService => Locator.Get<IInvitePlayService>();

        public static CompeteNotificationFragment NewInstance() => new CompeteNotificationFragment();

        public override void OnFindFriendsClicked() => SearchFriendActivity.Show(Context);

        public override void ShowProfile(long profileId) => CompetePublicProfileActivity.ShowPublicProfile(Context, profileId);

        public override void ShowLogin() => LoginActivity.Show(Context, false);

        public override void OnAcceptInviteToPay(int facilityId, int primaryReservationId)
        {
        }

        public override void ShowCourseDetails(int facilityId, string facilityName)
        {
        }

        public override void ShowReservationDetails(long reservationId, bool isSplitPayment)
        {
        }
    }
}
