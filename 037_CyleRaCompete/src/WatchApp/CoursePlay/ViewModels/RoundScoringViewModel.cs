/*
 * Main watch screen for playing the current hole. It reads the selected hole, green distances and
 * round to-par from IWatchRoundGameManager and turns them into text properties. Each manager event
 * (game loaded, score changed, hole changed, user location changed) updates those properties and
 * then tells the view manager on the UI thread. While the view is active, device location updates
 * are written into the manager's LastUserLocation. One isLoading flag makes reloads and ending the
 * round skip each other. Editing a score hands a context to the input screen through the shared
 * data container. A one-time explainer overlay is remembered through the cache service.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

using CyleRa.Compete.Util;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.WatchApp.Core.Models;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using CyleRa.Compete.WatchApp.Core.ViewModels;
using CyleRa.Compete.WatchApp.Core.Errors;
using CyleRa.Compete.WatchApp.CoursePlay.ViewManagers;
using CyleRa.Compete.WatchApp.CoursePlay.Util;
using CyleRa.Compete.Services.CoursePlay.Util;

namespace CyleRa.Compete.WatchApp.CoursePlay.ViewModels
{
    public class RoundScoringViewModel : BaseWatchViewModel
    {
        public static class DataCache
        {
            /// <summary>
            /// Cache key whose value is the string "RoundScoringOverlayShownKey".
            /// </summary>
            public const string RoundScoringOverlayShownKey = nameof (RoundScoringOverlayShownKey);
        }

        #region Properties

        protected IRoundScoringViewManager ViewManager => BaseViewManager as IRoundScoringViewManager;

        protected IWatchRoundService RoundService { get; }

        protected IWatchRoundGameManager RoundGameManager { get; }

        protected ICoursePlayDataContainer CoursePlayData { get; }

        protected IDeviceLocationManager LocationManager { get; }

        protected IWatchCacheService CacheService { get; }

        public string HoleParText { get; protected set; }

        public string ToParText { get; protected set; } 

        public string DistanceFrontText { get; protected set; }

        public string DistanceMidText { get; protected set; }

        public string DistanceBackText { get; protected set; }

        public string EndRoundActionText { get; set; }

        public WatchRoundGame RoundGame { get => RoundGameManager.WatchRoundGame; }

        /// <summary>
        /// Hole 1 is used when the manager has no hole selected.
        /// </summary>
        public int CurrentHole { get => RoundGameManager.SelectedHole ?? 1; }

        /// <summary>
        /// This is 0 before a round is loaded, which makes NextHoleHidden true (1 &gt;= 0).
        /// </summary>
        public int HoleCount { get => RoundGame?.PlayerRound?.NumberOfHoles ?? 0; }

        public bool IsCompetition { get => (RoundGame?.IsCompetitionRound ?? false); }

        /// <summary>
        /// For example, on hole 1 the previous button hides, and on hole 18 of 18 the next button
        /// hides.
        /// </summary>
        public bool PrevHoleHidden { get => CurrentHole <= 1; }

        public bool NextHoleHidden { get => CurrentHole >= HoleCount; }

        #endregion

        #region Constructors

        public RoundScoringViewModel (IRoundScoringViewManager viewManager, IWatchRoundService roundService, 
            IWatchRoundGameManager roundGameManager, ICoursePlayDataContainer coursePlayData, IDeviceLocationManager locationManager,
            IWatchCacheService cacheService) : base (viewManager)
        {
            RoundService = roundService ?? throw new ArgumentNullException (nameof (roundService));
            RoundGameManager = roundGameManager ?? throw new ArgumentNullException (nameof (roundGameManager));
            CoursePlayData = coursePlayData ?? throw new ArgumentNullException (nameof(coursePlayData));
            LocationManager = locationManager ?? throw new ArgumentNullException (nameof (locationManager));
            CacheService = cacheService ?? throw new ArgumentNullException (nameof (cacheService));

            // Subscribed at construction, so manager events reach this view model even before the
            // first activation.
            RegisterEvents ();
        }

        ~RoundScoringViewModel ()
        {
            UnregisterEvents ();
        }

        #endregion

        #region ViewModel Methods

        public override void ViewActivated ()
        {
            base.ViewActivated ();

            // Removing before adding keeps exactly one subscription per handler. A second +=
            // without this would make every event fire the handler twice.
            UnregisterEvents ();
            RegisterEvents ();

            PresentOverlayIfNeeded ();

            ReloadView ();

            // The location handler follows the same remove-then-add pattern, so repeated
            // activations do not stack handlers.
            LocationManager.LocationUpdated -= OnLocationUpdated;
            LocationManager.LocationUpdated += OnLocationUpdated;

            LocationManager.StartUpdatingLocation ();
        }

        public override void ViewDeactivated ()
        {
            base.ViewDeactivated ();

            // GPS updates stop while the screen is not visible, and the handler is detached.
            LocationManager.StopUpdatingLocation ();
            LocationManager.LocationUpdated -= OnLocationUpdated;

            UnregisterEvents ();
        }

        #endregion

        #region RoundScoringViewModel Methods

        public void SelectNextHole ()
        {
            // The value is not clamped. From hole 18 of 18 this sets 19, which is the state in
            // which NextHoleHidden is true.
            RoundGameManager.SelectedHole = CurrentHole + 1;
        }

        public void SelectPreviousHole ()
        {
            // The value is not clamped. From hole 1 this sets 0, which is the state in which
            // PrevHoleHidden is true.
            RoundGameManager.SelectedHole = CurrentHole - 1;
        }

        public void EditHoleScore ()
        {
            var holeScoreChange = RoundGameManager?.CreateScoreChangeContext ();

            // The context is stored under the key that RoundScoringInputViewModel reads when the
            // update view opens.
            CoursePlayData.Put (holeScoreChange, "ScoreChangeContextKey", true);

            RunOnUiThread (ViewManager.ShowScoreUpdateView);
        }

        public void FinishRound ()
        {
            PromptEndActiveRound ();
        }

        public void ViewLeaderboard ()
        {
            // The leaderboard opens only for competition rounds. For any other round the call does
            // nothing.
            if (IsCompetition)
            {
                RunOnUiThread (ViewManager.ShowLeaderboard);
            }
        }

        public void ViewFullScorecard ()
        {
            RunOnUiThread (ViewManager.ShowRoundScorecard);
        }

        #endregion

        protected void RegisterEvents ()
        {
            RoundGameManager.RoundGameLoaded += OnRoundGameLoaded;
            RoundGameManager.RoundScoreChanged += OnRoundScoreUpdated;
            RoundGameManager.SelectedHoleChanged += OnSelectedHoleChanged;
            RoundGameManager.UserLocationChanged += OnUserLocationChanged;
        }

        protected void UnregisterEvents ()
        {
            RoundGameManager.RoundGameLoaded -= OnRoundGameLoaded;
            RoundGameManager.RoundScoreChanged -= OnRoundScoreUpdated;
            RoundGameManager.SelectedHoleChanged -= OnSelectedHoleChanged;
            RoundGameManager.UserLocationChanged -= OnUserLocationChanged;
        }

        /// <summary>
        /// Returns false when the key has never been stored. Any other exception reaches the
        /// caller.
        /// </summary>
        protected async Task<bool> WasOverlayShown ()
        {
            var overlayShown = false;

            try
            {
                overlayShown = await CacheService.GetObject<bool> (DataCache.RoundScoringOverlayShownKey);
            }
            catch(System.Collections.Generic.KeyNotFoundException)
            {
                // No biggie - just ignore
            }

            return overlayShown;
        }

        protected void PresentOverlayIfNeeded ()
        {
            // The overlay is shown first and the flag is written after. If the write fails, the
            // error is handled and the overlay shows again on the next activation.
            Task.Run ( async () => 
            {
                try 
                {
                    var overlayShown = await WasOverlayShown ();

                    if (!overlayShown)
                    {
                        RunOnUiThread (ViewManager.ShowExplainerOverlay);
                        await CacheService.InsertObject (DataCache.RoundScoringOverlayShownKey, true);
                    }
                }
                catch (Exception e)
                {
                    HandleError (e);
                }
            });
        }

        /// <summary>
        /// Shared by ReloadView and EndActiveRound. While either task runs, a call to the other
        /// returns at once, so for example a delete chosen during a reload is dropped.
        /// </summary>
        bool isLoading = false;

        protected void ReloadView ()
        {
            if(isLoading)
            {
                return;
            }

            isLoading = true;

            Task.Run ( async () => 
            {
                IsBusy (true);

                try
                {
                    // RefreshData always forces a fetch from the manager.
                    await RefreshData ();
                }
                catch (Exception e)
                {
                    HandleError (e);
                }

                IsBusy (false);
                // The flag is cleared after both success and a handled error, so later reloads are
                // not blocked.
                isLoading = false;
            });
        }

        protected virtual async Task RefreshData()
        {
            await RoundGameManager.LoadRoundDataIfNeededAsync(forceFetch: true);
        }

        protected virtual void UpdateEndRoundUi ()
        {
            EndRoundActionText = RoundGame?.GetEndRoundActionText ();
        }

        protected virtual void UpdateHoleSelectionUi ()
        {
            var holeNumberText = CurrentHole.ToString () ?? TextResource.ValuePlaceholder;
            // The placeholder is used when no round is loaded. Otherwise the text reads, for
            // example, "HOLE 3 PAR 4".
            var holeParText = RoundGame?.PlayerRound?.GetHolePar (CurrentHole).ToString () ?? TextResource.ValuePlaceholder;

            HoleParText = "HOLE " + holeNumberText + " PAR " + holeParText;

            RunOnUiThread (ViewManager.OnHoleUpdated);
        }

        protected virtual void UpdateGpsDistancesUi ()
        {
            var frontDistance = RoundGameManager.GetGreenFrontDistance ();
            // The "#" format rounds to a whole number with no decimals, so 152.6 shows as "153". A
            // value of 0 formats as an empty string rather than the placeholder.
            DistanceFrontText = frontDistance == null ? TextResource.ValuePlaceholder : $"{frontDistance.Value:#}";

            var midDistance = RoundGameManager.GetGreenCenterDistance ();
            DistanceMidText = midDistance == null ? TextResource.ValuePlaceholder : $"{midDistance.Value:#}";

            var backDistance = RoundGameManager.GetGreenBackDistance ();
            DistanceBackText = backDistance == null ? TextResource.ValuePlaceholder : $"{backDistance.Value:#}";

            RunOnUiThread (ViewManager.OnGpsUpdated);
        }

        protected virtual void UpdateScoreSummaryUi ()
        {
            var roundToPar = RoundGameManager.GetRoundGrossToPar ();
            // Only gross to-par is shown here, whatever the round's handicap scoring setting.
            ToParText = ScorecardUtil.GetToParText (roundToPar);

            UpdateEndRoundUi ();

            RunOnUiThread (ViewManager.OnScoreUpdated);
        }

        protected void PromptEndActiveRound ()
        {
            // This prompt offers viewing the full scorecard instead of a save. Only the delete
            // choice ends the round, without saving it.
            RoundGameUtil.PromptEndActiveRound (
                viewManager: ViewManager,
                roundService: RoundService,
                showScorecard: ViewFullScorecard,
                deleteScorecard: () => EndActiveRound (saveToBackend: false)
            );
        }

        protected void EndActiveRound (bool saveToBackend)
        {
            // Skipped entirely while a reload or another end-round task is running.
            if(isLoading)
            {
                return;
            }

            isLoading = true;

            Task.Run (async () =>
            {
                IsBusy (true);

                try
                {
                    await RoundService.EndRoundGame (saveToBackend);

                    // Closes the view only after EndRoundGame succeeds.
                    RunOnUiThread (ViewManager.CloseView);
                }
                catch (Exception ex)
                {
                    HandleError (ex);
                }

                IsBusy (false);
                isLoading = false;
            });
        }

        #region Observation

        protected virtual void OnRoundGameLoaded (object sender, EventArgs e)
        {
            // A newly loaded game also refreshes the score summary, so the to-par and end-round
            // text match the new round.
            RunOnUiThread (ViewManager.OnRoundGameLoaded);
            OnRoundScoreUpdated (sender, e);
        }

        protected virtual void OnSelectedHoleChanged (object sender, EventArgs e)
        {
            // Distances depend on the selected hole, so they are recomputed together with the hole
            // text.
            UpdateHoleSelectionUi ();
            UpdateGpsDistancesUi ();
        }

        protected virtual void OnRoundScoreUpdated (object sender, EventArgs e)
        {
            UpdateScoreSummaryUi ();
        }

        protected virtual void OnUserLocationChanged (object sender, EventArgs e)
        {
            UpdateGpsDistancesUi ();
        }

        protected void OnLocationUpdated (object sender, LocationData locationData)
        {
            // The fix is only stored on the manager. The distances are refreshed by the manager's
            // UserLocationChanged handler, not here.
            RoundGameManager.LastUserLocation = locationData;
        }

        #endregion
    }
}
