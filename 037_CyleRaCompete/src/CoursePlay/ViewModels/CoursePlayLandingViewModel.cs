/*
 * View model for the course-play landing screen. It loads the signed-in golfer's profiles, the
 * active round, the nearest and selected course, and the handicap-link state, then builds the
 * cards that the view manager renders. ViewActivated, Refresh, auth changes and round events all
 * lead to ReloadView. ReloadView loads the round first, fetches the rest in parallel, updates the
 * UI and may prompt for handicap linking. The derived properties recompute on each read and switch
 * between competition scoring text and profile statistics. Event subscriptions are made in the
 * constructor and removed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Akavache;
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.HandicapSync;
using CyleRa.Compete.Services.RemoteConfig;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Util;
using CyleRa.Compete.Features.Base.Util;
using CyleRa.Compete.Features.CoursePlay.Models;
using CyleRa.Compete.Services.AppSettings.Model;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Services.Graph.Abstractions.V2.Models.Search;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Social.Media;
using Cylera.Social.Model;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
  public class CoursePlayLandingViewModel : BaseViewModel, IAuthServiceEventHandler
  {
    #region State
    
    /// <summary>
    /// Radius for the nearby-course search; GetNearestCourse passes it as the Distance, in miles.
    /// </summary>
    public int CouseSearchRadiusMiles { get; set; } = 5;

    public UserProfile UserProfile { get; protected set; }

    public SocialProfile SocialProfile { get; protected set; }

    /// <summary>
    /// Loaded by GetSelectedCourse from CourseId; it is null when neither the round nor round setup
    /// names a course.
    /// </summary>
    public CourseItem SelectedCourse { get; protected set; }

    /// <summary>
    /// Filled only when the device location is valid and the search returns a course; a later
    /// failed search keeps the previous value.
    /// </summary>
    public CourseItem NearestCourse { get; protected set; }

    /// <summary>
    /// Null when no round is active; IsPlayingRound, Competition, PlayerRound and CourseId all hang
    /// off it.
    /// </summary>
    public RoundGame RoundGame { get; protected set; }

    /// <summary>
    /// Whether the notice pointing to Account Settings shows; the screen sets it when it shows or
    /// closes the notice.
    /// </summary>
    public bool ShowToast { get; set; }

    /// <summary>
    /// Set by GetLinkedHandicap; PromptLinkHandicap and HandleToast use it to decide whether to
    /// nudge the golfer.
    /// </summary>
    public bool HasLinkedHandicap { get; set; }

    /// <summary>
    /// True when the remote config returns linked-handicap settings; if that call throws, the
    /// previous value stays.
    /// </summary>
    public bool LinkedHandicapEnabled { get; set; }

    #endregion State

    #region Imports & Services

    protected ICoursePlayLandingViewManager ViewManager { get; }

    protected IAuthenticationService AuthService { get; }

    protected IBitmapPhotoRepository PhotoRepository { get; }

    protected ISocialProfileService ProfileService { get; }

    protected IDeviceLocationManager LocationManager { get; }

    protected ICompeteRoundScoringService RoundScoringService { get; }

    protected IRoundSetupService RoundSetupService { get; }

    protected IGolfCoursesService CoursesService { get; }

    protected IBlobCache BlobCache { get; }

    #endregion Imports & Services

    #region Helpers

    /// <summary>
    /// Built around this instance as the auth event handler; RegisterEvents and UnregisterEvents
    /// attach and detach it on AuthService.
    /// </summary>
    protected AuthServiceEventListener AuthServiceListener { get; }

    #endregion Helpers

    #region Derived

    public CompetitionDetail Competition => RoundGame?.Competition;

    public PlayerRoundDetail PlayerRound => RoundGame?.PlayerRound;

    /// <summary>
    /// A round's or setup's course takes precedence over the location-based nearest course.
    /// </summary>
    public CourseItem Course => SelectedCourse ?? NearestCourse;

    public bool IsPlayingRound => RoundGame != null;

    public bool IsScoringCompetition => Competition != null;

    public string UserPhotoUrl => PhotoRepository.GetPhotoWebUrl(SocialProfile?.AvatarUrl);

    public string InitialsText => SocialProfile?.FormatNameInitials();

    public string HandicapText => UserProfile?.Handicap.HandicapText();

    public string HandicapLabel => TextResource.Handicap;

    public string NameText => SocialProfileUtil.GetName(SocialProfile);

    public string RoundsPlayedText => SocialProfileUtil.GetRoundsBooked(SocialProfile);

    public string AverageScoreText => SocialProfileUtil.GetAverageScore(SocialProfile, true);

    public string BestRoundScoreText => CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.DefaultValue;

    public string CompetitionThruText
    {
      get
      {
        return TextResource.ValuePlaceholder;
      }
    }

    /// <summary>
    /// A null PlayerRound passes null through to ScorecardUtil.
    /// </summary>
    public string CompetitionToParText => ScorecardUtil.GetToParText(PlayerRound?.GetGrossToPar());

    public string CompetitionStrokesText
    {
      get
      {
        return "";
      }
    }

    /// <summary>
    /// The three stat fields pair up by number: a competition shows thru, to-par and strokes, and
    /// otherwise rounds played, average and best score. Labels are upper-cased.
    /// </summary>
    public string Field1NameText => (IsScoringCompetition ? TextResource.ThruScore : TextResource.RoundsPlayed).ToUpper();

    public string Field2NameText => (IsScoringCompetition ? TextResource.ToParScore : TextResource.AverageScore).ToUpper();

    public string Field3NameText => (IsScoringCompetition ? TextResource.StrokesScore : TextResource.BestScore).ToUpper();

    /// <summary>
    /// Each value property follows the same IsScoringCompetition switch as its matching label, so
    /// names and values never mix modes.
    /// </summary>
    public string Field1ValueText => IsScoringCompetition ? CompetitionThruText : RoundsPlayedText;
    
    public string Field2ValueText => IsScoringCompetition ? CompetitionToParText : AverageScoreText;

    public string Field3ValueText => IsScoringCompetition ? CompetitionStrokesText : BestRoundScoreText;

    public string CourseNameText
    {
      get
      {
        var text = Course?.Name;
        // Falls back to the no-nearby-course message when there is no course or its name is empty,
        // for example when location access was denied.
        return !string.IsNullOrEmpty(text) ? text : TextResource.ErrorMessageNoNearbyCourse;
      }
    }

    public string CompetitionNameText => Competition?.Title;

    public string RoundLabelText => IsScoringCompetition ? TextResource.InProgress : TextResource.PlayingAt;

    public string RoundInfoText => IsScoringCompetition ? CompetitionNameText : CourseNameText;

    public string PrimaryActionText => IsPlayingRound ? TextResource.EndRound : TextResource.SelectCourse;

    public string SecondaryActionText => IsPlayingRound ? TextResource.ResumeRound : TextResource.RoundSetup;

    public bool PrimaryActionEnabled => true;

    /// <summary>
    /// Resume needs a round and setup needs a course; with neither, the secondary action is
    /// disabled.
    /// </summary>
    public bool SecondaryActionEnabled => IsPlayingRound || Course != null;

    /// <summary>
    /// Prefers the active round's course and then the one chosen in round setup; GetSelectedCourse
    /// compares SelectedCourse against this id.
    /// </summary>
    protected int? CourseId => RoundGame?.GolfCourse?.CourseId ?? RoundSetupService.SelectedGolfCourse?.CourseId;

    #endregion Derived

    public CoursePlayLandingViewModel(
      ICoursePlayLandingViewManager viewManager,
      IAuthenticationService authService,
      IBitmapPhotoRepository photoRepository,
      ISocialProfileService profileService,
      IDeviceLocationManager locationManager,
      ICompeteRoundScoringService roundScoringService,
      IRoundSetupService roundSetupService,
      IGolfCoursesService coursesService,
      IBlobCache blobCache
    )
      : base(viewManager)
    {
      // Every dependency is required; a null argument throws ArgumentNullException.
      ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
      AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
      PhotoRepository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
      ProfileService = profileService ?? throw new ArgumentNullException(nameof(profileService));
      LocationManager = locationManager ?? throw new ArgumentNullException(nameof(locationManager));
      RoundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));
      RoundSetupService = roundSetupService ?? throw new ArgumentNullException(nameof(roundSetupService));
      CoursesService = coursesService ?? throw new ArgumentNullException(nameof(coursesService));
      BlobCache = blobCache ?? throw new ArgumentNullException(nameof(blobCache));

      AuthServiceListener = new AuthServiceEventListener(this);

      // Removing first clears any earlier subscription before adding. For standard events,
      // removing a handler that is not attached does nothing.
      UnregisterEvents();
      RegisterEvents();
    }

    #region Lifecycle

    public override void Dispose()
    {
      base.Dispose();
      // Detaches the round and auth handlers so service events stop reaching a disposed view
      // model.
      UnregisterEvents();
    }

    private bool viewLoaded;
    public override void ViewActivated()
    {
      base.ViewActivated();

      // The first activation forces every fetch; later activations reuse values already loaded.
      ReloadView(forceFetch: !viewLoaded);
      viewLoaded = true;
    }

    public void Refresh()
    {
      // A non-forced reload skips the course lookups that already have results. GetRoundGame still
      // validates the competition round.
      ReloadView(forceFetch: false);
    }

    public void PerformPrimaryAction()
    {
      // While a round is active, the primary action ends it; otherwise it opens course selection.
      if (IsPlayingRound)
        PromptEndActiveRound();
      else
        RunOnUiThread(ViewManager.ShowCourseSelectView);
    }

    public void PerformSecondaryAction()
    {
      if (IsPlayingRound)
      {
        // Check for an ended round when interrupted trying to end the round (e.g. additional user interaction or app crash)
        if (Competition != null && !Competition.IsAcceptingSubmissions())
        {
          // The only action is OK, which ends the round without saving it, since the competition
          // no longer takes submissions.
          var alert = new Alert.Builder()
            .SetMessage(TextResource.ErrorMessageCompetitionConcluded)
            .AddAction(TextResource.DialogActionOK, AlertActionStyle.Destructive, (a) => this.EndActiveRound(saveRound: false))
            .Build();
          PresentAlert(alert);
        }
        else
        {
          // Resuming opens round scoring (the landing screen opens scores and games only for
          // ScoreView).
          RunOnUiThread(() => ViewManager.ContinueToActiveRoundView(RoundStartingView.ScoresGames));
        }
        
      }
      else
      {
        // ??= keeps a course already chosen in setup and fills in the landing course only when
        // none is set.
        this.RoundSetupService.SelectedGolfCourse ??= this.Course?.Data;
        RunOnUiThread(ViewManager.ContinueToSetupRoundView);
      }
        
    }

    #endregion Lifecycle

    #region Methods

    public override void HandleError(Exception error)
    {
      // ErrorUtil may build an alert; the callback adds an OK action that discards the round for
      // an invalid entry or missing scoring permission.
      var handled = ErrorUtil.TryHandleError(error, (alertBuilder) =>
      {
        if (error is CompetitionException serviceException)
        {
          // Missing platform scoring permission or the QR code was used in a different application context
          if (serviceException.Error == CompetitionError.InvalidEntry
            || serviceException.Error == CompetitionError.ScoringNotPermitted)
          {
            alertBuilder.AddAction(TextResource.DialogActionOK, AlertActionStyle.Default, (a) => EndActiveRound(saveRound: false));
          }
        }
      });

      // Errors that ErrorUtil does not handle fall back to the base view model's handling.
      if (!handled)
      {
        base.HandleError(error);
      }
    }

    protected void RegisterEvents()
    {
      AuthServiceListener.RegisterAuthServiceEvents(AuthService);

      // Both an update and an end of the round trigger a forced reload through OnRoundChanged.
      RoundScoringService.RoundUpdated += OnRoundChanged;
      RoundScoringService.RoundEnded += OnRoundChanged;
    }

    protected void UnregisterEvents()
    {
      AuthServiceListener.UnregisterAuthServiceEvents(AuthService);

      RoundScoringService.RoundUpdated -= OnRoundChanged;
      RoundScoringService.RoundEnded -= OnRoundChanged;
    }

    protected void ReloadView(bool forceFetch = false)
    {
      ExecuteLoadingTask(async () =>
      {
        // An unauthenticated user loads nothing; the view manager is told instead.
        if (await AuthService.IsAuthenticated())
        {
          // The round must load before the parallel fetches, because GetSelectedCourse reads
          // CourseId, which comes from RoundGame.
          await GetRoundGame(forceFetch);
          // If any fetch throws, such as a missing profile, the await faults, so the UI is not
          // updated and no prompt follows.
          await Task.WhenAll(
            GetUserProfile(forceFetch),
            GetSocialProfile(forceFetch),
            GetNearestCourse(forceFetch),
            GetSelectedCourse(forceFetch),
            GetLinkedHandicap()
          );
          // Items are built on the loading task, and only the finished list is handed to the UI
          // thread.
          var items = BuildItems();
          RunOnUiThread(() => ViewManager.UpdateUi(items));
          // The link prompt comes after the UI update, so it shows over a loaded screen.
          await PromptLinkHandicap();
        }
        else
        {
          RunOnUiThread(ViewManager.OnNotAuthenticated);
        }
      });
    }

    /// <summary>
    /// The play home cards: the active round's card, or else the create card (round first,
    /// competition second), then the wager (pools) card.
    /// </summary>
    protected virtual List<ViewItem> BuildItems()
    {
      // The list always has exactly two cards. With a round active, they are the round card and
      // the wager card; without one, they are the create card and the wager card.
      var items = new List<ViewItem>();
      if (IsPlayingRound)
      {
        // Tapping the card resumes or checks the round through PerformSecondaryAction; its
        // end-round button uses PerformPrimaryAction.
        items.Add(new LandingRoundItem
        {
          GameType = IsScoringCompetition ? GameType.Competition : GameType.Casual,
          Detail = Field1ValueText,
          Subtitle = RoundLabelText,
          Description = RoundInfoText,
          ActionText = SecondaryActionText,
          Click = PerformSecondaryAction,
          EndRoundText = PrimaryActionText,
          EndRoundAction = PerformPrimaryAction
        });
      }
      else
      {
        items.Add(new CreateGameViewItem
        {
          GameTypeList = new List<ViewItem>
          {
            new GameTypeViewItem
            {
              // The round-setup option shows the course name or the no-nearby-course message, and
              // it shares the secondary action's setup path.
              Title = TextResource.RoundSetup,
              Description = CourseNameText,
              Click = PerformSecondaryAction
            },
            new GameTypeViewItem
            {
              Title = GameTypeUtil.GetName(GameType.Competition),
              Click = () => RunOnUiThread(ViewManager.ContinueToSetupCompetitionView)
            }
          }
        });
      }
      // Added in both branches, so the wager card always comes last.
      items.Add(new LandingRoundItem
      {
        GameType = GameType.Wager,
        Description = GameTypeUtil.GetName(GameType.Wager),
        Click = () => RunOnUiThread(ViewManager.ContinueToWagerView)
      });
      return items;
    }

    /// <summary>
    /// Asks once (remembered in the blob cache) to link a handicap when linking is on and none is
    /// linked.
    /// </summary>
    protected async Task PromptLinkHandicap()
    {
      // No prompt is shown when the feature is off or a handicap is already linked.
      if (!LinkedHandicapEnabled || HasLinkedHandicap)
        return;

      // On first use the key is created as false, so the prompt goes ahead. Once true is stored,
      // later calls return early.
      if (await BlobCache.GetOrCreateObject(LinkHandicapPromptShownKey, () => false))
        return;

      // The flag is stored before the prompt shows, so the prompt appears at most once per cache,
      // even if it is dismissed.
      await BlobCache.InsertObject(LinkHandicapPromptShownKey, true);
      RunOnUiThread(ViewManager.ShowLinkHandicapPrompt);
    }

    /// <summary>
    /// Blob cache key for the flag that marks the link prompt as shown.
    /// </summary>
    protected const string LinkHandicapPromptShownKey = "LinkHandicapPromptShown";

    /// <summary>
    /// Runs when the link prompt closes: without a linked handicap, the notice pointing to Account
    /// Settings shows.
    /// </summary>
    public Task HandleToast()
    {
      // The notice shows only when the golfer still has no linked handicap; the task is always
      // already completed.
      if (!HasLinkedHandicap)
        RunOnUiThread(ViewManager.ShowToast);
      return Task.CompletedTask;
    }

    /// <summary>
    /// The feature is on when the remote config carries the linked-handicap settings; the golfer
    /// has a linked handicap when the link is active (neither when they cannot be read, as
    /// LinkedHandicapUtil reads the link).
    /// </summary>
    protected async Task GetLinkedHandicap()
    {
      try
      {
        // The two calls run in order, so a failure here skips the handicap read; the catch then
        // sets HasLinkedHandicap to false.
        LinkedHandicapEnabled = await Locator.Get<IRemoteConfigService>().GetLinkedHandicapConfigAsync() != null;
        // A null golfer gives null through ?., which is not Active, so HasLinkedHandicap is false.
        HasLinkedHandicap = (await Locator.Get<IHandicapSyncService>().GetAccessGolferAsync())?.AccessStatus == AccessStatus.Active;
      }
      catch (Exception)
      {
        HasLinkedHandicap = false;
      }
    }

    protected async Task GetUserProfile(bool forceFetch = false)
    {
      // A missing user profile throws, which faults the parallel fetch in ReloadView.
      UserProfile = await AuthService.GetUserProfileAsync(forceFetch);
      if (UserProfile == null)
        throw new CyleRa.Social.ViewModels.ProfileScreen.BaseProfileViewModel<object>.ProfileNullException();
    }

    protected async Task GetSocialProfile(bool forceFetch = false)
    {
      // A missing social profile throws, in the same way as GetUserProfile.
      SocialProfile = await ProfileService.GetSocialProfile(forceFetch);
      if (SocialProfile == null)
        throw new CyleRa.Social.ViewModels.ProfileScreen.BaseProfileViewModel<object>.ProfileNullException();
    }

    protected async Task GetNearestCourse(bool forceFetch = false)
    {
      // The location lookup and search are skipped once a nearest course exists, unless a forced
      // reload asks for them.
      if (NearestCourse == null || forceFetch)
      {
        try
        {
          // fetch the current location, if any
          LocationData locationData = await LocationManager.RequestLocation();
          // A missing location becomes an invalid coordinate, so the IsValid check skips the
          // search.
          Coordinate coord = locationData?.Coordinate ?? Coordinate.Invalid();

          if (coord.IsValid)
          {
            // One record from page 1 is enough, because only the closest course within the radius
            // is needed.
            NearbyCourseSearch request = new NearbyCourseSearch
            {
              Latitude = coord.Latitude,
              Longitude = coord.Longitude,
              Distance = CouseSearchRadiusMiles,
              Unit = DistanceUnit.Miles,
              Page = 1,
              RecordsPerPage = 1
            };

            // find the nearest course
            var response = await CoursesService.SearchGolfCoursesAsync(request);
            var course = response?.GetGolfCourseResults()?.FirstOrDefault();

            // if none was found, keep trying to load the current course (if any)
            if (course != null)
              NearestCourse = new CourseItem(course);
          }
        }
        catch (DeviceServiceUsageDeniedException)
        {
          // if the user has not shared device location data, then don't show the course
        }
      }
    }

    protected async Task GetRoundGame(bool forceFetch = false)
    {
      // Starts from the current round and calls the service only when none is held or a forced
      // reload asks for it.
      var result = RoundGame;
      if (result == null || forceFetch)
      {
        // update the round from cache by default (or force through the service when specified)
        result = await RoundScoringService.GetRoundGame();
      }

      // update the cached round with the latest competition instance (if any)
      await RoundScoringService.ValidateCompetitionRound();

      // The competition round is validated on every call, even when no new fetch happened.
      RoundGame = result;
    }

    protected virtual async Task GetSelectedCourse(bool forceFetch = false)
    {
      // Refetches when nothing is selected, when the ids differ, or when forced. For example, a
      // SelectedCourse with id 12 and a round course of 40 gives 12.Equals(40) false, so the
      // detail for 40 is loaded.
      if (SelectedCourse == null || !(SelectedCourse?.CourseId).Equals(CourseId) || forceFetch)
      {
        // No CourseId clears the selection. A null detail result keeps the previous
        // SelectedCourse.
        if (CourseId != null)
        {
          var course = await CoursesService.GetGolfCourseDetailAsync(CourseId.Value);
          if (course != null)
            SelectedCourse = new CourseItem(course);
        }
        else
        {
          SelectedCourse = null;
        }
      }
    }

    protected void PromptEndActiveRound()
    {
      // After the end-round steps, the flow continues to the full scorecard.
      var flow = new EndRoundFlow.Builder()
        .SetNext(this.ViewFullScorecard)
        .Build();

      // RoundEndUtil drives the end-round dialogs through the view manager.
      RoundEndUtil.TryEndRound(this.ViewManager, flow);
    }

    protected void ViewFullScorecard()
    {
      // The provider is read before dispatch, so the UI thread gets the instance current at this
      // moment.
      IScoresGamesProvider scoresGamesProvider = RoundScoringService.ScoresGamesProvider;
      RunOnUiThread(() => ViewManager.ShowRoundScorecard(scoresGamesProvider));
    }

    protected void EndActiveRound(bool saveRound)
    {
      ExecuteLoadingTask(async () =>
      {
        // OnRoundChanged is subscribed to RoundEnded, so the screen reloads if the service raises
        // that event.
        await RoundScoringService.EndPlayerRound(saveRound);
      });
    }

    #endregion Methods

    #region Actions

    public void OnAuthChangeEventPosted(object sender, EventArgs e)
    {
      // An auth change may switch the user, so every fetch is forced.
      ReloadView(forceFetch: true);
    }

    /// <summary>
    /// Account creation needs no action on this screen.
    /// </summary>
    public void OnAccountCreateEventPosted(object sender, EventArgs e)
    {
    }

    private void OnRoundChanged(object sender, EventArgs e)
    {
      // Round changes may change the round, competition and course, so every fetch is forced.
      ReloadView(forceFetch: true);
    }

    #endregion Actions
  }
}
