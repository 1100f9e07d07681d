using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Social.Model;
using Cylera.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    /// <summary>
    /// View model for the public profile screen that manages friendship requests/actions.
    /// </summary>
    public class PublicProfileActionViewModel : PublicProfileViewModel
    {
        #region protected Properties

        protected readonly IPublicUserProfileActionViewManager profileActionViewManager;
        protected readonly IFriendRequestService friendRequestService;

        /// <summary>
        /// Completed by whichever friend service event arrives first; null means no request is
        /// awaiting a response, so late or unrelated events are ignored.
        /// </summary>
        protected TaskCompletionSource<object> friendServiceTaskSource;
        /// <summary>
        /// Guards ExecuteFriendServiceTask so a second action is dropped, not queued, while one is
        /// running.
        /// </summary>
        protected volatile bool isExecutingFriendServiceTask = false;

        #endregion

        #region Public Properties

        /// <summary>
        /// The relationship with the user profile.
        /// </summary>
        public ProfileRelationshipType Relationship => SocialProfileUtil.GetRelationship(Profile);

        /// <summary>
        /// The visibility status of the profile action.
        /// </summary>
        public bool ProfileActionVisible
        {
            get
            {
                // The current user always sees the action (edit profile); for others it is hidden
                // once they are friends, and removal moves to MenuProfileActions.
                return (IsCurrentUser || (Relationship != ProfileRelationshipType.Friend && SocialProfileUtil.AcceptsFriendRequests(Profile)));
            }
        }

        /// <summary>
        /// The interaction status of the profile action.
        /// </summary>
        public bool ProfileActionEnabled
        {
            get
            {
                // Only a pending outgoing request disables the button, because its cancel path has
                // no endpoint.
                return (IsCurrentUser || Relationship != ProfileRelationshipType.FriendRequestSent);
            }
        }

        /// <summary>
        /// The display string of the profile action.
        /// </summary>
        public string ProfileActionText
        {
            get
            {
                if (IsCurrentUser) { return Resource.EditMyProfile; }

                switch (Relationship)
                {
                    case ProfileRelationshipType.None:
                        return Resource.SendRequest;
                    case ProfileRelationshipType.Friend:
                        return Resource.RemoveFriend;
                    case ProfileRelationshipType.FriendRequestSent:
                        return Resource.RequestPending;
                    case ProfileRelationshipType.FriendRequestReceived:
                        return Resource.AcceptRequest;
                    default:
                        // Reached only for relationship values not listed above; the view gets
                        // null text.
                        return null;
                }
            }
        }

        /// <summary>
        /// List of the additional profile actions available.
        /// </summary>
        public IList<PublicProfileAction> MenuProfileActions
        {
            get
            {
                var actions = new List<PublicProfileAction>();

                if (!IsCurrentUser && Relationship == ProfileRelationshipType.Friend)
                {
                    actions.Add(new PublicProfileAction
                    {
                        ActionType = ProfileActionType.Destructive,
                        TitleText = Resource.RemoveFriend,
                        OnClick = RemoveFriend
                    });
                }

                // Returns null rather than an empty list when there is nothing to offer, so
                // callers must check for null.
                return (actions.Count > 0 ? actions : null);
            }
        }

        #endregion

        #region Constructor

        public PublicProfileActionViewModel(IPublicUserProfileActionViewManager profileActionViewManager,
                                            IAuthenticationService authenticationService,
                                            CyleRa.Social.Services.ISocialProfileService socialProfileService,
                                            IFriendRequestService friendRequestService,
                                            ISocialGeneralProviderService generalProviderService)
                                    : base(profileActionViewManager, authenticationService, socialProfileService, generalProviderService)
        {
            this.profileActionViewManager = profileActionViewManager ?? throw new ArgumentNullException(nameof(profileActionViewManager));
            this.friendRequestService = friendRequestService ?? throw new ArgumentNullException(nameof(friendRequestService));
        }

        #endregion

        #region Life Cycle Methods

        /// <summary>
        /// Add event listeners.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Each handler subscribed here must be removed in Dispose, or the service keeps this
            // view model alive and keeps calling it.
            friendRequestService.DeleteFriendResponse += OnDeleteFriendResponse;
            friendRequestService.FriendRequestResponse += OnFriendRequestResponse;
            friendRequestService.UserNotAuthenticatedError += OnUserNotAuthenticated;
            friendRequestService.Error += OnFriendRequestResponseError;
        }

        /// <summary>
        /// Remove event listeners.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            friendRequestService.DeleteFriendResponse -= OnDeleteFriendResponse;
            friendRequestService.FriendRequestResponse -= OnFriendRequestResponse;
            friendRequestService.UserNotAuthenticatedError -= OnUserNotAuthenticated;
            friendRequestService.Error -= OnFriendRequestResponseError;
        }

        #endregion

        #region Event Handling

        protected virtual void OnFriendRequestResponse(object sender, FriendRequest response)
        {
            // Events with no pending task come from elsewhere and must not change this screen's
            // state.
            if (!IsFriendServiceTaskActive) { return; }
            // The task is completed before the UI update, so the awaiting ExecuteTask ends even if
            // a later step throws.
            CompleteFriendServiceTask(response, null);

            switch (response.Status)
            {
                case FriendRequestStatus.Pending:
                    UpdateRelationshipStatus(ProfileRelationshipType.FriendRequestSent);
                    break;
                case FriendRequestStatus.Rejected:
                    UpdateRelationshipStatus(ProfileRelationshipType.None);
                    break;
            }

            // An accepted request changes more than the relationship type, so the whole profile is
            // fetched again instead of patched locally.
            if (response.Status == FriendRequestStatus.Accepted)
            {
                ReloadProfile();
            }
            else
            {
                profileActionViewManager.OnSocialProfileRelationshipChanged();
            }
        }

        protected virtual void OnFriendRequestResponseError(object sender, ResponseErrorEventArgs e)
        {
            if (!IsFriendServiceTaskActive) { return; }
            CompleteFriendServiceTask(null, e.Error);
        }

        protected virtual void OnDeleteFriendResponse(object sender, EventArgs args)
        {
            if (!IsFriendServiceTaskActive) { return; }
            CompleteFriendServiceTask(null, null);

            UpdateRelationshipStatus(ProfileRelationshipType.None);
            profileActionViewManager.OnSocialProfileRelationshipChanged();
        }

        protected virtual void OnUserNotAuthenticated(object sender, EventArgs e)
        {
            if (!IsFriendServiceTaskActive) { return; }
            CompleteFriendServiceTask(null, null);

            // Completing with no error means the busy state clears without OnError; sign-in is
            // handled by the view manager instead.
            profileViewManager.OnNotAuthenticated();
        }

        #endregion

        #region Service Request Task Management

        /// <summary>
        /// Set up a friend service task.
        /// </summary>
        protected virtual Task StartFriendServiceTask()
        {
            // Only one task source is tracked, so an earlier unfinished one is cancelled rather
            // than left waiting forever.
            if (IsFriendServiceTaskActive)
            {
                CompleteFriendServiceTask(cancel: true);
            }

            friendServiceTaskSource = new TaskCompletionSource<object>();
            return friendServiceTaskSource.Task;
        }

        /// <summary>
        /// Complete (or cancel) the currently active friend service service task.
        /// </summary>
        /// <param name="result">The task result.</param>
        /// <param name="error">The task error.</param>
        /// <param name="cancel">Should we cancel the task?</param>
        protected virtual void CompleteFriendServiceTask(object result = null, Exception error = null, bool cancel = false)
        {
            // Cancel
            if (cancel)
            {
                // Try* calls are used because the source may already have finished; a second
                // completion is then ignored instead of throwing.
                friendServiceTaskSource?.TrySetCanceled();
            }

            // Error
            else if (error != null)
            {
                friendServiceTaskSource?.TrySetException(new FriendRequestException(error));
            }

            // Success
            else
            {
                friendServiceTaskSource?.TrySetResult(result);
            }

            // Clearing the field marks the task inactive, so later response events are ignored
            // until the next StartFriendServiceTask.
            friendServiceTaskSource = null;
        }

        /// <summary>
        /// Indicates whether a friend service is actively being accessed.
        /// </summary>
        protected virtual bool IsFriendServiceTaskActive => (friendServiceTaskSource != null);

        #endregion

        #region Actions and Handling

        /// <summary>
        /// Trigger the appropriate profile action for the profile if available and enabled.
        /// </summary>
        public virtual void InvokeProfileAction()
        {
            // No action while the profile or its relationship is missing or a fetch is running,
            // because Relationship would be stale.
            if (!CanDispatchFriendServiceTask()) { return; }

            if (IsCurrentUser)
            {
                profileActionViewManager.OnShowPersonalProfileView();
                return;
            }

            // Friend has no case here: removal is offered only through MenuProfileActions.
            switch (Relationship)
            {
                case ProfileRelationshipType.None:
                    SendFriendRequest();
                    break;
                case ProfileRelationshipType.FriendRequestSent:
                    CancelFriendRequest();
                    break;
                case ProfileRelationshipType.FriendRequestReceived:
                    AcceptFriendRequest();
                    break;
            }
        }

        /// <summary>
        /// Send a friend request to <see cref="Profile"/>.
        /// </summary>
        public virtual void SendFriendRequest()
        {
            if (Relationship != ProfileRelationshipType.None) { return; }
            
            ExecuteFriendServiceTask(() =>
            {
                // The task source is created before the service call so a response event raised
                // straight away still finds an active task.
                var response = StartFriendServiceTask();
                friendRequestService.SendFriendRequestByProfileId(Profile.ProfileId);

                return response;
            });
        }

        /// <summary>
        /// Cancel a pending friend request to <see cref="Profile"/>.
        /// </summary>
        public virtual void CancelFriendRequest()
        {
            if (Relationship != ProfileRelationshipType.FriendRequestSent) { return; }
            
            // No endpoint. Don't do anything.
            ExecuteFriendServiceTask(() =>
            {              
                // Completes at once, so the busy state toggles and the relationship stays
                // FriendRequestSent.
                return Task.Run(() => { return; });
            });
        }

        /// <summary>
        /// Accept a pending friend request from <see cref="Profile"/>.
        /// </summary>
        public virtual void AcceptFriendRequest()
        {
            if (Relationship != ProfileRelationshipType.FriendRequestReceived) { return; }
            
            ExecuteFriendServiceTask(() =>
            {
                #pragma warning disable CS0618
                // Blocks this thread until the lookup ends; if no request exists it throws, the
                // delegate fails and the error reaches OnError through ExecuteTask.
                var friendRequest = GetPendingFriendRequest().Result;
                #pragma warning restore CS0618

                var response = StartFriendServiceTask();
                friendRequestService.AcceptFriendRequest(friendRequest.FriendRequestId);

                return response;
            });
        }

        /// <summary>
        /// Reject a pending friend request from <see cref="Profile"/>.
        /// </summary>
        public virtual void RejectFriendRequest()
        {
            if (Relationship != ProfileRelationshipType.FriendRequestReceived) { return; }
            
            ExecuteFriendServiceTask(() =>
            {
                #pragma warning disable CS0618
                var friendRequest = GetPendingFriendRequest().Result;
                #pragma warning restore CS0618

                var response = StartFriendServiceTask();
                friendRequestService.RejectFriendRequest(friendRequest.FriendRequestId);

                return response;
            });
        }

        /// <summary>
        /// Remove <see cref="Profile"/> as a friend.
        /// </summary>
        public virtual void RemoveFriend()
        {
            if (Relationship != ProfileRelationshipType.Friend) { return; }

            ExecuteFriendServiceTask(() =>
            {
                var response = StartFriendServiceTask();
                friendRequestService.DeleteFriend(Profile.ProfileId);

                return response;
            });
        }

        /// <summary>
        /// Update the relationship status of the user.
        /// </summary>
        /// <remarks>
        /// The value will typically be applied after a followup friend request action.
        /// Use this method to update the value immediately in the UI.
        /// </remarks>
        protected virtual void UpdateRelationshipStatus(ProfileRelationshipType relationshipType)
        {
            // No-op while no profile or relationship is loaded; the next profile fetch then sets
            // the value.
            if (Profile?.Relationship == null) { return; }
            Profile.Relationship.Type = relationshipType;
        }

        /// <summary>
        /// Run a friend service task.
        /// </summary>
        protected virtual void ExecuteFriendServiceTask(Func<Task> getFriendServiceTask)
        {
            if (!CanDispatchFriendServiceTask()) { return; }
            // Checked after CanDispatch so a rejected dispatch never sets the flag, which only the
            // completion callback clears.
            if (isExecutingFriendServiceTask) { return; }

            isExecutingFriendServiceTask = true;

            ExecuteTask(getFriendServiceTask, () =>
            {
                isExecutingFriendServiceTask = false;
            });
        }

        /// <summary>
        /// Indicates whether a friend service action can be dispatched.
        /// </summary>
        protected virtual bool CanDispatchFriendServiceTask()
        {
            return (Profile?.Relationship != null && !isFetchingProfile);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Get the pending friend request associated with the profile.
        /// </summary>
        protected virtual async Task<FriendRequest> GetPendingFriendRequest()
        {
            // Fails early when no profile is loaded, before any service call.
            var profileId = Profile?.ProfileId ?? throw new ArgumentNullException(nameof(Profile));
            var response = await friendRequestService.GetPendingFriendRequest(profileId);

            if (response == null)
            {
                // A null result becomes an exception so callers never get a null request id.
                throw new FriendRequestException("No friend request found");
            }

            return response;
        }

        #endregion

        #region FriendRequestException

        /// <summary>
        /// Friend Request Exception
        /// </summary>
        public class FriendRequestException : AggregateException
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="FriendRequestException"/> class.
            /// </summary>
            public FriendRequestException() { }


            /// <summary>
            /// Initializes a new instance of the <see cref="FriendRequestException"/> class with a specified error message.
            /// </summary>
            /// <param name="message">The message that describes the error.</param>
            public FriendRequestException(string message) : base(message) { }


            /// <summary>
            /// Initializes a new instance of the <see cref="FriendRequestException"/> class with a specified error message and a reference to the inner exception that is the cause of this exception.
            /// </summary>
            /// <param name="innerException">The exception that is the cause of the current exception. If the <paramref name="innerException"/> parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
            public FriendRequestException(Exception innerException) : base(new[] { innerException }) { }
        }

        #endregion
    }
}
