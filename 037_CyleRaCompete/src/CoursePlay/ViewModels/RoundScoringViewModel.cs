/*
 * Backs the hole-by-hole scoring screen. It reads the current round and selected hole from the
 * round game manager and exposes derived navigation and hole text for the view. Events from the
 * game manager, scoring service and settings service are attached in the constructor and detached
 * in Dispose. Those events update GPS-derived text and forward changes to the view manager on the
 * UI thread. End-of-round requests go through RoundEndUtil, and a round-ended event is held until
 * the view is visible.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Device.Services.Managers;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    /// <summary>
    /// A view model for managing round scoring views.
    /// </summary>
    public class RoundScoringViewModel : BaseViewModel
    {
        private bool isLoading;
        /// <summary>
        /// Stays true once set. A round that ends while the view is hidden is reported later, when
        /// ViewActivated rechecks it.
        /// </summary>
        private bool roundEnded;

        protected IRoundScoringViewManager ViewManager { get; }
        protected IRoundGameManager RoundGameManager { get; }
        protected ICompeteRoundScoringService RoundScoringService { get; }
        protected IRoundSettingsService RoundSettingsService { get; }
        protected DeviceHardwareCoordinator HardwareCoordinator { get; }

        public RoundGame RoundGame => RoundGameManager.RoundGame;
        public RoundSettings RoundSettings => RoundSettingsService.RoundSettings;
        /// <summary>
        /// Hole 1 is assumed when nothing is selected yet.
        /// </summary>
        public int CurrentHole => RoundGameManager.SelectedHole ?? 1;
        /// <summary>
        /// Becomes 0 when the round or course is missing, which makes NextHoleText null for every
        /// hole.
        /// </summary>
        public int HoleCount => RoundGame?.GolfCourse?.NumberOfHoles ?? 0;

        public string ViewTitle => $"Hole {CurrentHoleText}";
        public string CurrentHoleText => $"{CurrentHole}";
        /// <summary>
        /// On hole 1 of 18 this is null and NextHoleText is "2 →". On hole 18 the reverse holds,
        /// with "← 17" and no next text.
        /// </summary>
        public string PriorHoleText => CurrentHole > 1 ? $"← {CurrentHole - 1}" : null;
        public string NextHoleText => CurrentHole < HoleCount ? $"{CurrentHole + 1} →" : null;
        public string HoleParText { get; protected set; }
        public string HoleHandicapText { get; protected set; }
        public string DistanceText { get; protected set; }
        public string DistanceUnit { get; protected set; }

        /// <summary>
        /// The finish action shows only when there is no next hole, which is the last hole or any
        /// hole at or past HoleCount.
        /// </summary>
        public bool FinishRoundHidden => NextHoleText != null;

        /// <summary>
        /// Creates a new <see cref="RoundScoringViewModel"/> instance.
        /// </summary>
        public RoundScoringViewModel(
            IRoundScoringViewManager viewManager,
            IRoundGameManager roundGameManager,
            ICompeteRoundScoringService roundScoringService,
            IRoundSettingsService roundSettingsService,
            DeviceHardwareCoordinator hardwareCoordinator)
            : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            RoundGameManager = roundGameManager ?? throw new ArgumentNullException(nameof(roundGameManager));
            RoundScoringService = roundScoringService ?? throw new ArgumentNullException(nameof(roundScoringService));
            RoundSettingsService = roundSettingsService ?? throw new ArgumentNullException(nameof(roundSettingsService));
            HardwareCoordinator = hardwareCoordinator ?? throw new ArgumentNullException(nameof(hardwareCoordinator));

            // Removing a handler that was never attached does nothing in C# events. Unregistering
            // first leaves exactly one subscription per handler after RegisterEvents.
            UnregisterEvents();
            RegisterEvents();
        }

        public override void Dispose()
        {
            base.Dispose();
            // Detaching stops the longer-lived services from holding or calling into this instance
            // after disposal.
            UnregisterEvents();
        }

        public virtual void Initialize()
        {
            // Goes through ReloadView, so the fetch starts after its short delay and runs as a
            // loading task.
            ReloadView(forceFetch: true);
        }

        public override void ViewActivated()
        {
            base.ViewActivated();
            // Delivers a round-end that arrived while the view was hidden. It also repeats for
            // every later activation while the round remains ended.
            CheckIsRoundEnded();
            // Raises hardware usage while scoring is on screen. ViewDeactivated restores the
            // default.
            HardwareCoordinator.SetUsageLevel(HardwareUsageType.CoursePlay);
        }

        public override void ViewDeactivated()
        {
            base.ViewDeactivated();
            HardwareCoordinator.SetUsageLevel(HardwareUsageType.Default);
        }

        // Hole Navigation

        public void SelectHole(int holeNumber)
        {
            RoundGameManager.SelectedHole = holeNumber;
        }

        public void SelectNextHole()
        {
            // Builds on CurrentHole, so with no selection yet this selects hole 2.
            RoundGameManager.SelectedHole = CurrentHole + 1;
        }

        public void SelectPreviousHole()
        {
            RoundGameManager.SelectedHole = CurrentHole - 1;
        }

        // Scorecard Options

        public void FinishRound()
        {
            // Finishing a round opens the full scorecard, where saving happens.
            ViewFullScorecard();
        }

        public void ViewFullScorecard()
        {
            // The provider is read on the calling thread before the UI-thread dispatch.
            var scoresGamesProvider = RoundScoringService.ScoresGamesProvider;
            RunOnUiThread(() => ViewManager.ShowRoundScorecard(scoresGamesProvider));
        }

        public void ViewRoundOptions()
        {
            var alertBuilder = new Alert.Builder()
                .SetStyle(AlertStyle.Sheet)
                .SetTitle(TextResource.RoundOptionsTitle)
                .SetMessage(TextResource.RoundOptionsMessage);

            // Golfer management is offered only for group scoring rounds. Settings, End Round and
            // Cancel are always added.
            if (RoundGame?.IsGroupScoringRound == true)
            {
                alertBuilder.AddAction(
                    TextResource.ManageGolfers,
                    AlertActionStyle.Default,
                    (action) => ViewGolferManagement());
            }

            alertBuilder
                .AddAction(
                    TextResource.Settings,
                    AlertActionStyle.Default,
                    (action) => ViewRoundSettings())
                .AddAction(
                    TextResource.EndRound,
                    AlertActionStyle.Destructive,
                    (action) => PromptEndActiveRound())
                .AddAction(
                    TextResource.DialogActionCancel,
                    AlertActionStyle.Cancel,
                    null);

            PresentAlert(alertBuilder.Build());
        }

        public void ViewGolferManagement()
        {
            RunOnUiThread(ViewManager.ShowGolferManagement);
        }

        public void ViewRoundSettings()
        {
            RunOnUiThread(ViewManager.ShowRoundSettings);
        }

        public void PromptEndActiveRound()
        {
            // Only Next is set, so OnExit is null and IsFinalStep is false. TryEndRound supplies
            // the exit that ends the round without saving, and the prompt always offers finish
            // scoring, which opens the scorecard.
            var endRoundFlow = new EndRoundFlow.Builder()
                .SetNext(ViewFullScorecard)
                .Build();

            RoundEndUtil.TryEndRound(ViewManager, endRoundFlow);
        }

        protected void RegisterEvents()
        {
            RoundGameManager.RoundGameLoaded += OnRoundGameLoaded;
            RoundGameManager.SelectedHoleChanged += OnSelectedHoleChanged;
            RoundGameManager.UserLocationChanged += OnUserLocationChanged;
            RoundScoringService.RoundEnded += OnRoundEnded;
            RoundSettingsService.RoundSettingsChanged += OnRoundSettingsChanged;
        }

        protected void UnregisterEvents()
        {
            RoundGameManager.RoundGameLoaded -= OnRoundGameLoaded;
            RoundGameManager.SelectedHoleChanged -= OnSelectedHoleChanged;
            RoundGameManager.UserLocationChanged -= OnUserLocationChanged;
            RoundScoringService.RoundEnded -= OnRoundEnded;
            RoundSettingsService.RoundSettingsChanged -= OnRoundSettingsChanged;
        }

        protected void ReloadView(bool forceFetch = false)
        {
            ExecuteLoadingTask(async () =>
            {
                // Delay the start of this execution block slightly to allow any
                // pending navigation (transition) to complete before fetching.
                await Task.Delay(100);
                // RefreshData is virtual, so subclasses decide how forceFetch is used.
                await RefreshData(forceFetch);
            }, true);
        }

        protected virtual async Task RefreshData(bool forceFetch = false)
        {
            // The manager call always receives true, whatever forceFetch says.
            await RoundGameManager.LoadRoundDataIfNeededAsync(true);
        }

        protected void UpdateGpsStats()
        {
            var distanceValue = RoundGameManager.GetGreenCenterDistance();
            // The raw green-centre distance is converted to the user's chosen unit before
            // formatting.
            var displayDistanceValue = RoundSettingsUtil.GetDistanceValue(RoundSettingsService, distanceValue);
            // The "#" format rounds to a whole number, so 152.6 shows as "153". A zero value
            // formats as an empty string.
            DistanceText = displayDistanceValue.HasValue ? $"{displayDistanceValue.Value:#}" : TextResource.ValuePlaceholder;
            DistanceUnit = RoundSettingsUtil.GetDistanceUnitText(RoundSettingsService);
            HoleParText = RoundGameManager.GetHolePar()?.ToString() ?? TextResource.ValuePlaceholder;
            HoleHandicapText = RoundGameManager.GetHoleHandicap()?.ToString() ?? TextResource.ValuePlaceholder;
            // The view is notified only after all four text properties are updated, so it reads a
            // consistent set.
            RunOnUiThread(ViewManager.OnGpsStatsUpdated);
        }

        protected virtual void OnRoundGameLoaded(object sender, EventArgs e)
        {
            RunOnUiThread(() => ViewManager.OnRoundGameLoaded(RoundGame));
        }

        protected virtual void OnSelectedHoleChanged(object sender, EventArgs e)
        {
            RunOnUiThread(() => ViewManager.OnSelectedHoleChanged(CurrentHole));

            // Par, handicap and distance depend on the hole, so a hole change refreshes them too.
            UpdateGpsStats();
        }

        protected virtual void OnUserLocationChanged(object sender, EventArgs e)
        {
            UpdateGpsStats();
        }

        protected virtual void OnRoundSettingsChanged(object sender, EventArgs e)
        {
            UpdateGpsStats();
        }

        protected virtual void OnRoundEnded(object sender, EventArgs e)
        {
            // Latched here so that CheckIsRoundEnded and later activations both see it.
            roundEnded = true;
            CheckIsRoundEnded();
        }

        protected void CheckIsRoundEnded()
        {
            // A hidden view is not told. The flag stays set until ViewActivated calls this again.
            if (roundEnded && ViewManager.IsVisible)
            {
                RunOnUiThread(ViewManager.OnRoundGameEnded);
            }
        }
    }
}
