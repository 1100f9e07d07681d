using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Social.Services;
using Cylera.Social.Services;
using Cylera.Social.Model;

namespace CyleRa.Compete.Features.Profile
{
    /// <summary>
    /// View model for another player's profile card. It loads the profile and any pending friend
    /// request, then keeps the toolbar in step with friend request responses.
    /// </summary>
    public class CompetePublicProfileCardViewModel : BaseViewModel
    {
        private ICompetePublicProfileCardViewManager ViewManager { get; set; }
        private IAuthenticationService AuthenticationService { get; set; }
        private ISocialProfileService SocialProfileService { get; set; }
        private IFriendRequestService FriendRequestService { get; set; }
        private FriendRequest FriendRequest { get; set; }

        public SocialProfile SocialProfile { get; protected set; }

        public CompetePublicProfileCardViewModel(ICompetePublicProfileCardViewManager viewManager, IAuthenticationService authenticationService, ISocialProfileService socialProfileService, IFriendRequestService friendRequestService)
            : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(ViewManager));
            AuthenticationService = authenticationService ?? throw new ArgumentNullException(nameof(AuthenticationService));
            SocialProfileService = socialProfileService ?? throw new ArgumentNullException(nameof(SocialProfileService));
            FriendRequestService = friendRequestService ?? throw new ArgumentNullException(nameof(FriendRequestService));
        }

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        public void Initilize()
        {
            // Call before SendFriendRequest so the response event reaches this instance. Pair each
            // call with one Invalidate, or the handlers are added twice and each response is
            // handled twice.
            FriendRequestService.FriendRequestResponse += FriendRequestResponse;
            FriendRequestService.Error += ErrorResponse;
        }

        /// <summary>
        /// Load the data/view for the view model.
        /// </summary>
        public void Load()
        {
            // Busy is shown before the background load starts. LoadAsync clears it once the
            // load has finished or failed.
            RunOnUiThread(() => ViewManager.IsBusy(true));
            Task.Run(LoadAsync);
        }

        /// <summary>
        /// Runs off the UI thread, so every view update goes through RunOnUiThread. The profile is
        /// fetched first, then the pending request.
        /// </summary>
        protected async Task LoadAsync()
        {
            try
            {
                SocialProfile = await SocialProfileService.GetSocialProfileById(ViewManager.ProfileId);
                FriendRequest = await FriendRequestService.GetPendingFriendRequest(ViewManager.ProfileId);

                // No request at all (null) counts as not pending.
                bool pending = FriendRequest?.Status == FriendRequestStatus.Pending;
                RunOnUiThread(() => ViewManager.UpdateProfileData(SocialProfile, pending));
            }
            catch (Exception)
            {
                // The load failed; the card is left without profile data.
            }
            finally
            {
                RunOnUiThread(() => ViewManager.IsBusy(false));
            }
        }

        /// <summary>
        /// Sending friend request to user's profile
        /// </summary>
        public void SendFriendRequest()
        {
            // The outcome arrives through the FriendRequestResponse event, not as a result here.
            FriendRequestService.SendFriendRequestByProfileId(ViewManager.ProfileId);
        }

        /// <summary>
        /// Once friend request has been processed
        /// </summary>
        private void FriendRequestResponse(object sender, FriendRequest friendRequest)
        {
            // The returned request is kept so CancelFriendRequest can reject it by its id.
            RunOnUiThread(() => ViewManager.UpdateToolbarData(true));
            this.FriendRequest = friendRequest;
        }

        /// <summary>
        /// Cancels the friend request
        /// </summary>
        public void CancelFriendRequest()
        {
            // Rejects the request stored by LoadAsync or FriendRequestResponse. The toolbar is
            // reset straight after the call.
            FriendRequestService.RejectFriendRequest(this.FriendRequest.FriendRequestId);
            RunOnUiThread(() => ViewManager.UpdateToolbarData(false));

        }

        /// <summary>
        /// Errors from the GetPendingFriendRequestList and other requests
        /// </summary>
        private void ErrorResponse(object sender, ResponseErrorEventArgs e)
        {
        }

        /// <summary>
        /// Invalidate manager.
        /// </summary>
        public void Invalidate()
        {
            // Removes exactly the handlers Initilize added and drops the stored request.
            FriendRequestService.FriendRequestResponse -= FriendRequestResponse;
            FriendRequestService.Error -= ErrorResponse;
            FriendRequest = null;
        }
    }
}
