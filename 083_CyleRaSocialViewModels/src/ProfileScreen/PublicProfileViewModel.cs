/*
 * Loads one social profile and exposes display values derived from it for a profile screen. Each
 * of the three GetProfile overloads goes through ExecuteGetProfileTask, which allows one fetch at
 * a time, and then ExecuteTask, which runs on a background task. That task checks authentication,
 * caches the current user's profile id, runs the lookup and reports busy state, errors and results
 * to the view managers. A lookup ends in PostProcessProfile, which sets the subscription flag and
 * then the profile. Initialize must be called to subscribe to authentication events, whose
 * handlers clear the cached id so the next task fetches it again, and Dispose removes those
 * subscriptions.
 */
using System;
using System.Threading.Tasks;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    /// <summary>
    /// View model for the public profile screen.
    /// </summary>
    public class PublicProfileViewModel : BaseProfileViewModel<SocialProfile>, IPublicProfileViewModel
    {
        #region protected Properties

        protected readonly IPublicUserProfileViewManager profileViewManager;
        protected readonly IAuthenticationService authenticationService;
        protected readonly CyleRa.Social.Services.ISocialProfileService socialProfileService;
        protected readonly ISocialGeneralProviderService generalProviderService;
        /// <summary>
        /// Set while a profile fetch runs and cleared by the completion callback; the derived
        /// action view model also reads it to block friend actions during a fetch.
        /// </summary>
        protected volatile bool isFetchingProfile = false;

        #endregion

        #region Public Properties

        /// <summary>
        /// The profile id of the current user.
        /// </summary>
        public long? CurrentUserProfileId { get; protected set; }

        /// <summary>
        /// Whether the profile is for the current user.
        /// </summary>
        public bool IsCurrentUser
        {
            get
            {
                // Both ids must be known, so this stays false until ExecuteTask has cached the
                // current user's id, even on the user's own profile.
                return (CurrentUserProfileId != null && Profile?.ProfileId != null && CurrentUserProfileId == Profile.ProfileId);
            }
        }

        /// <summary>
        /// Indicates if the user profile is marked as private.
        /// </summary>
        public bool IsPrivate
        {
            // Privacy never applies to the user's own profile.
            get { return (!IsCurrentUser && SocialProfileUtil.IsPrivate(Profile)); }
        }

        public string AverageScore
        {
            get { return SocialProfileUtil.GetAverageScore(Profile, useDefaultIfNull: true); }
        }

        public string SkillLevel
        {
            get { return SocialProfileUtil.GetSkillLevel(Profile, useDefaultIfNull: true); }
        }

        public string GolfFrequency
        {
            get { return SocialProfileUtil.GetGolfFrequency(Profile, useDefaultIfNull: true); }
        }

        public string PlayStyle
        {
            get { return SocialProfileUtil.GetPlayStyle(Profile, useDefaultIfNull: true); }
        }

        public bool SkillLevelHidden => Profile?.SkillLevel == null;

        public bool GolfFrequencyHidden => Profile?.GolfFrequency == null;

        public bool PlayStyleHidden => Profile?.PlayStyle == null;
        
        public bool AverageScoreTappable => Profile?.AverageScore != null;
        
        /// <summary>
        /// A loaded profile with 0 friends is not tappable.
        /// </summary>
        public bool FriendCountTappable => ((Profile != null && Profile.FriendCount > 0));

        /// <summary>
        /// If the metrics chain is null, the lifted comparison with 0 is false, so the value is not
        /// tappable.
        /// </summary>
        public bool RoundsPlayedTappable => ((Profile != null && Profile.BookingMetrics?.Data?.TotalReservationsBooked > 0)); 

        public string Name => SocialProfileUtil.GetName(Profile);

        public string Location => SocialProfileUtil.GetLocation(Profile?.Location);

        public string FriendCount => SocialProfileUtil.GetFriendCount(Profile);

        public string RoundsPlayed => SocialProfileUtil.GetRoundsBooked(Profile);

        /// <summary>
        /// Returns the resource default regardless of the profile.
        /// </summary>
        public string BestRoundScored => Resource.DefaultValue;
        
        public bool IsProfileIncomplete => SocialProfileUtil.IsProfileIncomplete(Profile);

        public string FooterText
        {
            get
            {
                // Shown only on the user's own profile when it is incomplete; otherwise null.
                if (IsCurrentUser && IsProfileIncomplete)
                {
                    return Resource.YourProfileIsIncomplete;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Written by PostProcessProfile before each new profile is set.
        /// </summary>
        public bool IsSubscriptionActive { get; protected set; }

        #endregion

        #region Constructor, Lifecycle methods

        /// <summary>
        /// The same view manager is passed to the base constructor.
        /// </summary>
        public PublicProfileViewModel(IPublicUserProfileViewManager profileViewManager,
                                              IAuthenticationService authenticationService,
                                              CyleRa.Social.Services.ISocialProfileService socialProfileService,
                                              ISocialGeneralProviderService generalProviderService)
                            : base(profileViewManager)
        {
            this.profileViewManager = profileViewManager ?? throw new ArgumentNullException(nameof(profileViewManager));
            this.authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
            this.socialProfileService = socialProfileService ?? throw new ArgumentNullException(nameof(socialProfileService));
            this.generalProviderService = generalProviderService ?? throw new ArgumentNullException(nameof(generalProviderService));
        }

        /// <summary>
        /// Add event listeners.
        /// </summary>
        public virtual void Initialize()
        {
            // Not done in the constructor; the derived Initialize calls this before adding its own
            // handlers.
            authenticationService.AuthenticationSuccess += OnAuthSuccess;
            authenticationService.AuthenticationError += OnAuthError;
            authenticationService.LogOutSuccess += OnLogOutSuccess;
        }

        /// <summary>
        /// Remove event listeners.
        /// </summary>
        public virtual void Dispose()
        {
            authenticationService.AuthenticationSuccess -= OnAuthSuccess;
            authenticationService.AuthenticationError -= OnAuthError;
            authenticationService.LogOutSuccess -= OnLogOutSuccess;
        }
        #endregion

        #region Event Handling

        protected virtual void ClearCurrentUserProfileId()
        {
            // With the id cleared, the next ExecuteTask run fetches it again, so IsCurrentUser is
            // false until then.
            CurrentUserProfileId = null;
        }

        protected virtual void OnAuthSuccess(object sender, AuthenticationSuccessEventArgs e)
        {
            ClearCurrentUserProfileId();
        }

        protected virtual void OnAuthError(object sender, AuthenticationErrorEventArgs e)
        {
            ClearCurrentUserProfileId();
        }

        protected virtual void OnLogOutSuccess(object sender, LogOutSuccessEventArgs e)
        {
            ClearCurrentUserProfileId();
        }

        #endregion

        #region Service Logic

        /// <summary>
        /// ExecuteTask uses this check before running any request.
        /// </summary>
        public override Task<bool> IsAuthenticated()
        {
            return authenticationService.IsAuthenticated();
        }

        /// <summary>
        /// Gets the profile for the current user.
        /// </summary>
        public virtual void GetProfile()
        {
            // A call made while another fetch is in progress is dropped, not queued.
            ExecuteGetProfileTask(() => { return GetProfileForCurrentUser(); });
        }

        /// <summary>
        /// Gets the profile for a user by id.
        /// </summary>
        public virtual void GetProfile(long profileId)
        {
            ExecuteGetProfileTask(() => { return GetProfileById(profileId); });
        }

        /// <summary>
        /// Gets the profile for a user by type and reference id.
        /// </summary>
        public virtual void GetProfile(int typeId, int referenceId)
        {
            ExecuteGetProfileTask(() => { return GetProfileByTypeAndReferenceId(typeId, referenceId); });
        }

        /// <summary>
        /// Reload the current profile.
        /// </summary>
        public virtual void ReloadProfile()
        {
            // Does nothing before a profile is loaded. It reloads by ProfileId even if the profile
            // was first loaded by type and reference id.
            if (Profile == null) { return; }
            GetProfile(Profile.ProfileId);
        }

        /// <summary>
        /// Display a list of friends.
        /// </summary>
        /// <returns>Whether the service action was initiated.</returns>
        public virtual bool TryOpenFriendList()
        {
            // Always reports true; the view manager handles the navigation.
            profileViewManager.OnShowFriendListView();
            return true;
        }

        /// <summary>
        /// Display the scorecard summary.
        /// </summary>
        /// <returns>Whether the service action was initiated.</returns>
        public virtual bool TryOpenScorecards()
        {
            profileViewManager.OnShowScorecardsView();
            return true;
        }

        /// <summary>
        /// Display the reservations history,
        /// </summary>
        /// <returns>Whether the service action was initiated.</returns>
        public virtual bool TryOpenReservationHistory()
        {
            profileViewManager.OnShowReservationHistoryView();
            return true;
        }

        #endregion

        #region Service Request Task Management

        /// <summary>
        /// Execute a get profile task.
        /// </summary>
        protected virtual void ExecuteGetProfileTask(Func<Task> getProfileTask)
        {
            // A second call made during a fetch returns here. The flag is reset only through the
            // completion passed below.
            if (isFetchingProfile) { return; }
            isFetchingProfile = true;

            ExecuteTask(getProfileTask, () =>
            {
                isFetchingProfile = false;
            });
        }

        /// <summary>
        /// Execute a profile service task.
        /// </summary>
        protected virtual void ExecuteTask(Func<Task> getTask, Action completion = null)
        {
            // Not awaited, so callers return at once and learn the outcome only through the view
            // manager callbacks.
            Task.Run(async () =>
            {
                // Paired with the IsBusy(false) call at the end, which runs on every path because
                // the catch swallows errors.
                baseProfileViewManager.IsBusy(this, true);

                try
                {
                    var authenticated = await IsAuthenticated();

                    // When the user is not authenticated, getTask is never invoked, but the
                    // completion still runs.
                    if (!authenticated)
                    {
                        baseProfileViewManager.OnNotAuthenticated();
                    }
                    else
                    {
                        // The id is fetched once and reused until an authentication event clears
                        // it. It is set before getTask runs so PostProcessProfile can compare
                        // against it.
                        if (CurrentUserProfileId == null)
                        {
                            CurrentUserProfileId = await socialProfileService.GetSocialProfileId();
                        }

                        var task = getTask?.Invoke();
                        // Awaiting a faulted task rethrows its exception, which the catch below
                        // reports.
                        await task;

                        if (task.Exception != null)
                        {
                            throw task.Exception;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors go to the view manager and are not rethrown, so nothing escapes the
                    // background task.
                    baseProfileViewManager.OnError(this, ex);
                }

                // Completion runs before busy is turned off. This resets the fetching flags after
                // success, failure or a failed authentication check.
                completion?.Invoke();
                baseProfileViewManager.IsBusy(this, false);
            });
        }

        /// <summary>
        /// Get the current user profile.
        /// </summary>
        protected virtual async Task<SocialProfile> GetProfileForCurrentUser()
        {
            // Each fetcher post-processes the profile before returning, so Profile is already set
            // when the task completes.
            var socialProfile = await socialProfileService.GetSocialProfile(false);
            await PostProcessProfile(socialProfile);

            return socialProfile;
        }

        /// <summary>
        /// Get the social profile for a user by id.
        /// </summary>
        protected virtual async Task<SocialProfile> GetProfileById(long profileId)
        {
            var socialProfile = await socialProfileService.GetSocialProfileById(profileId);
            await PostProcessProfile(socialProfile);

            return socialProfile;
        }

        /// <summary>
        /// Get the social profile for a user by type and reference id.
        /// </summary>
        protected virtual async Task<SocialProfile> GetProfileByTypeAndReferenceId(int typeId, int referenceId)
        {
            var socialProfile = await socialProfileService.GetSocialProfileByTypeAndReferenceId(typeId, referenceId);
            await PostProcessProfile(socialProfile);

            return socialProfile;
        }

        protected virtual async Task PostProcessProfile(SocialProfile socialProfile)
        {
            // The check uses the incoming profile because Profile still holds the old one.
            // Example: a cached id of 42 and an incoming ProfileId of 42 give true.
            var isCurrentUser = (CurrentUserProfileId != null && socialProfile?.ProfileId != null && CurrentUserProfileId == socialProfile.ProfileId);
            // Awaited before SetProfile, so the flag is current when the new profile is published.
            IsSubscriptionActive = await generalProviderService.IsSubscriptionActiveAsync(socialProfile, isCurrentUser);
            
            SetProfile(socialProfile);

            // By this point IsCurrentUser reads the profile just set.
            if (IsCurrentUser)
            {
                profileViewManager.OnSocialProfileIsCurrentUser();
            }
        }
        #endregion

        #region Post Processing

        protected override void DidSetProfile()
        {
            base.DidSetProfile();
            // Runs after the base hook and forwards the new Profile to the view manager.
            profileViewManager.OnSocialProfileReceived(Profile);
        }

        #endregion
    }
}
