/*
 * Connects a paired watch session to the phone's account, round-scoring and competition services.
 * Each incoming session message is routed by command type and phrase to a handler. The handler
 * calls a service on a background task and sends back a reply built with Message.Builder, linked
 * to the request through TryConfigureResponse. Events from authentication, the social profile
 * service, the session state and round scoring also push unrequested updates: account info when
 * sign-in, profile or session state changes, and the round game whenever a round starts, ends or
 * changes. Round-game sends, starts and ends are queued one after another through
 * PerformOperation, while the other handlers run on their own with Task.Run.
 */
namespace CyleRa.Compete.WatchApp.Core.Services
{
    using System;
    using System.Threading.Tasks;
    using Cylera.Mobile.Services.AuthenticationService;
    using CyleRa.Compete.CoursePlay.Util;
    using CyleRa.Compete.Features.Base.Util;
    using CyleRa.Compete.Services.CoursePlay.Interfaces;
    using CyleRa.Compete.Services.GraphApi.Interfaces;
    using CyleRa.Compete.Services.ScoringEngine.Interfaces;
    using CyleRa.Compete.Services.Wearables.Interfaces;
    using CyleRa.Compete.Services.Wearables.Models;
    using CyleRa.Compete.WatchApp.Core.Interfaces;
    using CyleRa.Compete.WatchApp.Core.Models;
    using CyleRa.Mobile.GeoData.Service;
    using CyleRa.Social.Media;
    using CyleRa.Social.Services;
    using AuthenticationServiceUserProfile = Cylera.Mobile.Services.Authentication.Models.UserProfile;
    using SocialProfile = Cylera.Social.Model.SocialProfile;

    /// <summary>
    /// Also implements IAuthServiceEventHandler, so the AuthServiceEventListener built in the
    /// constructor can call back into OnAuthChangeEventPosted and OnAccountCreateEventPosted.
    /// </summary>
    public class WatchAppService : IWatchAppService, IAuthServiceEventHandler
    {
        /// <summary>
        /// True while an account sync task is running. Any SendAccountInfo call made while it is
        /// set is dropped, not queued, so a watch request that arrives during a sync gets no reply
        /// of its own. It is cleared after the transmit attempt, whether that attempt worked or
        /// failed.
        /// </summary>
        private bool isSyncingAccount;

        public WatchAppService(IXPCSessionService sessionService, IAuthenticationService authService, ISocialProfileService profileService, IBitmapPhotoRepository photoRepository, ICompeteRoundSetupService roundSetupService, IRoundScoringCache roundScoringCache, IRoundScoringService roundScoringService, IRoundGameManager roundGameManager, IGolfCoursesService coursesService, ICompetitionsService competitionsService, ICompetitionLeaderboardsService leaderboardsService)
        {
            // All eleven dependencies are required. A null for any of them throws before any event
            // is hooked, so a half-built instance never receives callbacks.
            this.Session = sessionService ?? throw new ArgumentNullException(nameof(sessionService));
            this.AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
            this.ProfileService = profileService ?? throw new ArgumentNullException(nameof(profileService));
            this.PhotoRepository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
            this.RoundSetupService = roundSetupService ?? throw new ArgumentNullException(nameof(roundSetupService));
            this.RoundScoringCache = roundScoringCache ?? throw new ArgumentNullException(nameof(roundScoringCache));
            this.RoundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));
            this.RoundGameManager = roundGameManager ?? throw new ArgumentNullException(nameof(roundGameManager));
            this.CoursesService = coursesService ?? throw new ArgumentNullException(nameof(coursesService));
            this.CompetitionsService = competitionsService ?? throw new ArgumentNullException(nameof(competitionsService));
            this.LeaderboardsService = leaderboardsService ?? throw new ArgumentNullException(nameof(leaderboardsService));
            // The listener must exist before RegisterEvents runs, because RegisterAuthEvents
            // passes it the auth service to subscribe to.
            this.AuthListener = new AuthServiceEventListener(this);
            // Subscriptions start in the constructor, so session, auth and round events are
            // handled even before Initialize is called.
            this.RegisterEvents();
        }

        /// <summary>
        /// The finalizer detaches every handler that RegisterEvents attached, in the same session,
        /// auth, round order.
        /// </summary>
        ~WatchAppService()
        {
            this.UnregisterEvents();
        }

        protected IAuthenticationService AuthService { get; }

        protected ISocialProfileService ProfileService { get; }

        protected IBitmapPhotoRepository PhotoRepository { get; }

        protected ICompeteRoundSetupService RoundSetupService { get; }

        protected IRoundScoringCache RoundScoringCache { get; }

        protected IRoundScoringService RoundScoringService { get; }

        protected IRoundGameManager RoundGameManager { get; }

        protected IGolfCoursesService CoursesService { get; }

        protected ICompetitionsService CompetitionsService { get; }

        protected ICompetitionLeaderboardsService LeaderboardsService { get; }

        protected AuthServiceEventListener AuthListener { get; }

        public IXPCSessionService Session { get; }

        /// <summary>
        /// Starts the session, then begins loading round data on the thread pool without awaiting
        /// it. Initialize returns before loading finishes, and any exception from that load is not
        /// observed here.
        /// </summary>
        public void Initialize()
        {
            this.Session.Initialize();
            Task.Run(() => this.RoundGameManager.LoadRoundDataIfNeededAsync(true));
        }

        protected void RegisterEvents()
        {
            this.RegisterSessionEvents();
            this.RegisterAuthEvents();
            this.RegisterRoundEvents();
        }

        protected void UnregisterEvents()
        {
            this.UnregisterSessionEvents();
            this.UnregisterAuthEvents();
            this.UnregisterRoundEvents();
        }

        protected void RegisterRoundEvents()
        {
            // All four round events share one handler, so a start, an end, a round change or a
            // score change each leads to a full round-game push to the watch.
            this.RoundScoringService.RoundStarted += this.OnRoundUpdated;
            this.RoundScoringService.RoundEnded += this.OnRoundUpdated;
            this.RoundScoringService.RoundUpdated += this.OnRoundUpdated;
            this.RoundScoringService.ScoreUpdated += this.OnRoundUpdated;
        }

        protected void UnregisterRoundEvents()
        {
            this.RoundScoringService.RoundStarted -= this.OnRoundUpdated;
            this.RoundScoringService.RoundEnded -= this.OnRoundUpdated;
            this.RoundScoringService.RoundUpdated -= this.OnRoundUpdated;
            this.RoundScoringService.ScoreUpdated -= this.OnRoundUpdated;
        }

        protected void RegisterAuthEvents()
        {
            this.AuthListener.RegisterAuthServiceEvents(this.AuthService);
            this.ProfileService.OnSocialProfileUpdatedEvent += this.OnSocialProfileUpdated;
        }

        protected void UnregisterAuthEvents()
        {
            this.AuthListener.UnregisterAuthServiceEvents(this.AuthService);
            this.ProfileService.OnSocialProfileUpdatedEvent -= this.OnSocialProfileUpdated;
        }

        protected void RegisterSessionEvents()
        {
            this.Session.StateChanged += this.OnSessionStateChanged;
            this.Session.MessageReceived += this.OnSessionMessageReceived;
        }

        protected void UnregisterSessionEvents()
        {
            this.Session.StateChanged -= this.OnSessionStateChanged;
            this.Session.MessageReceived -= this.OnSessionMessageReceived;
        }

        /// <summary>
        /// A null request means an unrequested push, such as after an auth change or when the
        /// session becomes active. A non-null request makes the reply a response to that watch
        /// message. The flag is checked and set on the calling thread before the background task
        /// starts.
        /// </summary>
        protected void SendAccountInfo(Message request)
        {
            if (this.isSyncingAccount)
            {
                return;
            }

            this.isSyncingAccount = true;
            Task.Run(async () =>
            {
                try
                {
                    WatchUserProfile profile = null;
                    // When the user is not signed in, profile stays null and an AccountInfo with
                    // IsAuthenticated false is still sent, so the watch also learns of a sign-out.
                    var isAuthenticated = await this.AuthService.IsAuthenticated();
                    if (isAuthenticated)
                    {
                        AuthenticationServiceUserProfile userProfile = await this.AuthService.GetUserProfileAsync();
                        SocialProfile socialProfile = await this.ProfileService.GetSocialProfile();
                        // Each field uses null-conditional access, so a missing user or social
                        // profile leaves its fields null instead of throwing. For example, a null
                        // social profile gives a null SocialId, and a null avatar URL is what gets
                        // passed to GetPhotoWebUrl.
                        profile = new WatchUserProfile()
                        {
                            CustomerId = userProfile?.Guid,
                            SocialId = socialProfile?.ProfileId.ToString(),
                            PhotoUrl = this.PhotoRepository.GetPhotoWebUrl(socialProfile?.AvatarUrl),
                            FirstName = userProfile?.FirstName,
                            LastName = userProfile?.LastName,
                            Gender = userProfile?.Gender,
                            Handicap = userProfile?.Handicap
                        };
                    }

                    var accountInfo = new AccountInfo()
                    {
                        IsAuthenticated = isAuthenticated,
                        UserProfile = profile
                    };

                    var message = new Message.Builder()
                        .TryConfigureResponse(request)
                        .SetCommand(CommandType.AccountUpdate)
                        .SetPayload(accountInfo)
                        .Build();

                    // Any failure while reading profiles or transmitting is swallowed by the empty
                    // catch, so nothing is sent in that case.
                    await this.Session.TransmitMessage(message);
                }
                catch
                {
                }

                // This sits after the try/catch, so the flag is reset on success and on failure
                // alike, which allows the next sync to run.
                this.isSyncingAccount = false;
            });
        }

        public void OnAuthChangeEventPosted(object sender, EventArgs e)
        {
            // Sign-in state changed, so the current account state is pushed to the watch with no
            // request attached.
            this.SendAccountInfo(null);
        }

        /// <summary>
        /// Account creation events are received but deliberately not acted on.
        /// </summary>
        public void OnAccountCreateEventPosted(object sender, EventArgs e)
        {
        }

        public void OnSocialProfileUpdated(object sender, SocialProfile socialProfile)
        {
            this.SendAccountInfo(null);
        }

        /// <summary>
        /// If the request has no CompetitionIdRequest payload, the method returns and the watch
        /// gets no reply at all.
        /// </summary>
        protected void SendCompetitionDetails(Message request)
        {
            request.TryGetPayload(out CompetitionIdRequest competitionRequest);
            if (competitionRequest == null)
            {
                return;
            }

            Task.Run(async () =>
            {
                // The response is created before the fetch, so if the fetch fails the watch still
                // gets a reply, but with Success never set and Competition left empty.
                CompetitionDetailsResponse response = new CompetitionDetailsResponse();
                try
                {
                    var detailsTask = this.CompetitionsService.GetCompetitionDetailAsync(competitionRequest.CompetitionId);

                    response.Competition = await detailsTask;
                    response.Success = true;
                }
                catch (Exception)
                {
                }

                // Sending has its own try block, so a transmit failure does not escape the
                // background task.
                try
                {
                    var message = new Message.Builder()
                        .TryConfigureResponse(request)
                        .SetCommand(CommandType.CompetitionDetails)
                        .SetPayload(response)
                        .Build();

                    await this.Session.TransmitMessage(message);
                }
                catch
                {
                }
            });
        }

        protected void SendCompetitionLeaderboard(Message request)
        {
            request.TryGetPayload(out CompetitionLeaderboardRequest leaderboardRequest);
            if (leaderboardRequest == null)
            {
                return;
            }

            Task.Run(async () =>
            {
                CompetitionLeaderboardResponse response = new CompetitionLeaderboardResponse();
                try
                {
                    // The two numeric arguments 1 and 100 are fixed here and do not come from the
                    // request.
                    var detailsTask = this.LeaderboardsService.GetCompetitionLeaderboardAsync(
                        leaderboardRequest.CompetitionId,
                        leaderboardRequest.DivisionId,
                        leaderboardRequest.RoundId,
                        1,
                        100);

                    var leaderboardResult = await detailsTask;
                    // A null result still counts as success, with LeaderboardItems left null, so
                    // the watch cannot tell it apart from an empty board.
                    response.LeaderboardItems = leaderboardResult?.Items;
                    response.Success = true;
                }
                catch (Exception)
                {
                }

                try
                {
                    var message = new Message.Builder()
                        .TryConfigureResponse(request)
                        .SetCommand(CommandType.CompetitionLeaderboard)
                        .SetPayload(response)
                        .Build();

                    await this.Session.TransmitMessage(message);
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// Requests from the watch and round events both arrive here (events pass a null request).
        /// Queuing through PerformOperation makes a send wait until any start or end already queued
        /// has finished, so the state it reports comes after that change.
        /// </summary>
        protected void SendRoundGame(Message request)
        {
            this.PerformOperation(async () =>
            {
                try
                {
                    var roundGameTask = this.RoundScoringService.GetRoundGame();

                    var roundGame = await roundGameTask;
                    // No round is played: the watch is told none, not an empty round.
                    var response = new RoundGameInfo()
                    {
                        RoundGame = roundGame == null ? null : new WatchRoundGame(roundGame)
                    };

                    var message = new Message.Builder()
                        .TryConfigureResponse(request)
                        .SetCommand(CommandType.RoundGameUpdate)
                        .SetPayload(response)
                        .Build();

                    await this.Session.TransmitMessage(message);
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// If the payload or its RoundSetup is missing, nothing is queued and no reply is sent.
        /// </summary>
        protected void StartRoundGame(Message request)
        {
            request.TryGetPayload(out RoundStartRequest roundConfigRequest);
            var roundConfig = roundConfigRequest?.RoundSetup;
            if (roundConfig == null)
            {
                return;
            }

            this.PerformOperation(async () =>
            {
                var response = new RoundStartResponse();
                try
                {
                    // A round is started only when none is being scored. Otherwise the reply goes
                    // out with Success not set and no RoundGame.
                    var isScoring = await this.RoundScoringService.IsScoringRound();
                    if (!isScoring)
                    {
                        var selectedCourse = roundConfig.GolfCourse;
                        var marker = roundConfig.Marker;
                        var startingHole = roundConfig.StartingHole;
                        // The setup is reset first and then filled from the request. Reversing
                        // these steps would wipe the course, marker and starting hole that were
                        // just copied, and resetting at all keeps earlier setup values from
                        // carrying over.
                        this.RoundSetupService.ResetRoundSetup();
                        this.RoundSetupService.SelectedGolfCourse = selectedCourse;
                        this.RoundSetupService.SelectedMarker = marker;
                        this.RoundSetupService.StartingHole = startingHole;
                        // The setup service itself is passed as the configuration, so the three
                        // values set above are what the round starts with.
                        await this.RoundScoringService.StartPlayerRound(this.RoundSetupService);

                        var roundGame = await this.RoundScoringService.GetRoundGame();
                        response.RoundGame = new WatchRoundGame(roundGame);
                        response.Success = true;
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    var message = new Message.Builder()
                        .TryConfigureResponse(request)
                        .SetCommand(CommandType.RoundGameStart)
                        .SetPayload(response)
                        .Build();

                    await this.Session.TransmitMessage(message);
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// If the RoundEndRequest payload is missing, the method returns with no reply.
        /// </summary>
        protected void EndRoundGame(Message request)
        {
            request.TryGetPayload(out RoundEndRequest roundEndRequest);
            if (roundEndRequest == null)
            {
                return;
            }

            this.PerformOperation(async () =>
            {
                var response = new RoundEndResponse();
                try
                {
                    var isScoring = await this.RoundScoringService.IsScoringRound();
                    if (isScoring)
                    {
                        // SaveRound picks between ending with a save (the true argument) and
                        // discarding the round. In both cases Success is set only if the chosen
                        // call did not throw.
                        if (roundEndRequest.SaveRound)
                        {
                            await this.RoundScoringService.EndPlayerRound(true);
                        }
                        else
                        {
                            await this.RoundScoringService.EndPlayerRoundWithoutSaving();
                        }

                        response.Success = true;
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    var message = new Message.Builder()
                        .TryConfigureResponse(request)
                        .SetCommand(CommandType.RoundGameEnd)
                        .SetPayload(response)
                        .Build();

                    await this.Session.TransmitMessage(message);
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// The watch sends this with the NoReply phrase, so nothing is transmitted back, and every
        /// failure is silently ignored.
        /// </summary>
        protected void UpdateRoundState(Message message)
        {
            message.TryGetPayload(out RoundStateInfo roundState);
            if (roundState == null)
            {
                return;
            }

            Task.Run(async () =>
            {
                try
                {
                    var isScoring = await this.RoundScoringService.IsScoringRound();
                    // The hole is moved only while a round is being scored and only when the watch
                    // sent a value. For example, CurrentHole 7 sets SelectedHole to 7, while a
                    // null CurrentHole leaves the current selection as it is.
                    if (isScoring)
                    {
                        if (roundState.CurrentHole != null)
                        {
                            this.RoundGameManager.SelectedHole = roundState.CurrentHole.Value;
                        }
                    }
                }
                catch
                {
                }
            });
        }

        protected void UpdateRoundScore(Message request)
        {
            request.TryGetPayload(out RoundScoreRequest roundScore);
            // Both the payload and its ScoreUpdate must be present. If either is missing, no
            // update runs and no reply is sent.
            if (roundScore == null || roundScore.ScoreUpdate == null)
            {
                return;
            }

            Task.Run(async () =>
            {
                var response = new RoundScoreResponse();
                try
                {
                    // The ScoreUpdated handler is detached during the update because the reply
                    // already carries the new round game. Without this, the same change would also
                    // trigger a separate round-game push through OnRoundUpdated. The other three
                    // round events stay hooked.
                    this.RoundScoringService.ScoreUpdated -= this.OnRoundUpdated;
                    await this.RoundScoringService.UpdateRoundScore(roundScore.ScoreUpdate);
                    var roundGame = await this.RoundScoringService.GetRoundGame();
                    response.RoundGame = new WatchRoundGame(roundGame);
                    response.Success = true;
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Reattaching in finally restores the handler even when the update throws.
                    // Otherwise later score changes made elsewhere would never reach the watch.
                    this.RoundScoringService.ScoreUpdated += this.OnRoundUpdated;
                }

                try
                {
                    var message = new Message.Builder()
                        .TryConfigureResponse(request)
                        .SetCommand(CommandType.ScoreUpdate)
                        .SetPayload(response)
                        .Build();

                    await this.Session.TransmitMessage(message);
                }
                catch
                {
                }
            });
        }

        protected void OnRoundUpdated(object sender, EventArgs e)
        {
            // The event arguments are ignored. Every round event leads to the same full round-game
            // send with no request attached.
            this.SendRoundGame(null);
        }

        protected void OnSessionStateChanged(object sender, XPCSessionState e)
        {
            // Only the Active state triggers a push, which gives the watch fresh account info each
            // time the session becomes usable.
            if (e == XPCSessionState.Active)
            {
                this.SendAccountInfo(null);
            }
        }

        protected void OnSessionMessageReceived(object sender, Message message)
        {
            // The return value of TryGetCommand is not checked. Any command or phrase that matches
            // no case below falls through to the end and is ignored.
            message.TryGetCommand(out CommandType commandType);
            switch (commandType)
            {
                case CommandType.AccountUpdate:
                    if (message.Phrase == Phrase.Request)
                    {
                        this.SendAccountInfo(message);
                        return;
                    }

                    break;

                case CommandType.RoundGameUpdate:
                    if (message.Phrase == Phrase.Request)
                    {
                        this.SendRoundGame(message);
                        return;
                    }

                    break;

                // This is the only command handled with the NoReply phrase. All the others act
                // only on Request messages.
                case CommandType.RoundGameState:
                    if (message.Phrase == Phrase.NoReply)
                    {
                        this.UpdateRoundState(message);
                        return;
                    }

                    break;

                case CommandType.RoundGameStart:
                    if (message.Phrase == Phrase.Request)
                    {
                        this.StartRoundGame(message);
                        return;
                    }

                    break;

                case CommandType.RoundGameEnd:
                    if (message.Phrase == Phrase.Request)
                    {
                        this.EndRoundGame(message);
                        return;
                    }

                    break;

                case CommandType.ScoreUpdate:
                    if (message.Phrase == Phrase.Request)
                    {
                        this.UpdateRoundScore(message);
                        return;
                    }

                    break;

                case CommandType.CompetitionDetails:
                    if (message.Phrase == Phrase.Request)
                    {
                        this.SendCompetitionDetails(message);
                        return;
                    }

                    break;

                // There is no return here, but the break that follows reaches the end of the
                // method anyway, so the behavior matches the other cases.
                case CommandType.CompetitionLeaderboard:
                    if (message.Phrase == Phrase.Request)
                    {
                        this.SendCompetitionLeaderboard(message);
                    }
                    
                    break;
            }
        }

        /// <summary>
        /// Tail of the queue of round operations, or null when nothing is pending.
        /// </summary>
        private Task roundGameTask;
        /// <summary>
        /// Each call adds taskFunc as a continuation of the current tail, and Unwrap makes the new
        /// tail finish only when that async work completes, not merely when it starts. For example,
        /// if A and then B are queued, B starts only after A's awaited work ends. ContinueWith runs
        /// whatever the previous task's outcome, so an earlier failure does not stop later
        /// operations.
        /// </summary>
        protected void PerformOperation(Func<Task> taskFunc)
        {
            if (this.roundGameTask == null)
            {
                // A completed task starts an empty queue, so the first operation begins at once.
                this.roundGameTask = Task.FromResult<object>(null);
            }

            this.roundGameTask = this.roundGameTask.ContinueWith(t => taskFunc?.Invoke()).Unwrap();
            // The cleanup continuation reads the field when it runs. It clears the field only if
            // the task stored there has completed, so a tail added in the meantime is normally
            // still pending and stays in place.
            this.roundGameTask?.ContinueWith(t =>
            {
                if (this.roundGameTask.IsCompleted)
                {
                    this.roundGameTask = null;
                }
            });
        }
    }
}
