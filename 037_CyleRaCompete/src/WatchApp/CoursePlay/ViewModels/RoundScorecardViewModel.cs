/*
 * Watch version of the round scorecard screen, built on the shared course-play scorecard view
 * model. It loads the round game from the round service and the scorecard from the round game
 * manager, then flattens them into ScorecardItems: a header with the round totals and to-par, the
 * score items from the first row of the score matrix, and a footer that ends the round. A
 * RoundScoreChanged event from the manager forces a fresh reload. Tapping an editable score puts a
 * score-change context into the shared data container and opens the score update view, which reads
 * that context back. Ending the round runs on a background task and closes the view only on
 * success.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;

using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.WatchApp.Core.Models;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using CyleRa.Compete.WatchApp.CoursePlay.ViewManagers;
using CyleRa.Compete.WatchApp.CoursePlay.Util;

namespace CyleRa.Compete.WatchApp.CoursePlay.ViewModels
{
    public class RoundScorecardViewModel : CyleRa.Compete.CoursePlay.ViewModels.RoundScorecardViewModel
    {
        #region Properties

        /// <summary>
        /// Null when the base ViewManager does not implement IRoundScorecardViewManager.
        /// </summary>
        protected IRoundScorecardViewManager ScorecardViewManager => ViewManager as IRoundScorecardViewManager;

        protected ICoursePlayDataContainer CoursePlayData { get; }

        protected IWatchRoundGameManager RoundGameManager { get; }

        protected IWatchRoundService RoundService { get; }

        public WatchRoundGame RoundGame { get; protected set; }

        public IList<ViewItem> ScorecardItems { get; protected set; }

        /// <summary>
        /// Only the first player scorecard feeds the header. This is null when there is no
        /// scorecard or the list is empty.
        /// </summary>
        protected PlayerScorecard MainScorecard => RoundScorecard?.Scorecards?.FirstOrDefault ();

        #endregion

        #region Constructors

        public RoundScorecardViewModel (IRoundScorecardViewManager viewManager, IWatchRoundService roundService,
            IWatchRoundGameManager roundGameManager, ICoursePlayDataContainer coursePlayData) : base (viewManager)
        {
            RoundService = roundService ?? throw new ArgumentNullException (nameof (roundService));
            RoundGameManager = roundGameManager ?? throw new ArgumentNullException (nameof (roundGameManager));
            CoursePlayData = coursePlayData ?? throw new ArgumentNullException (nameof(coursePlayData));

            // Subscribed for the life of the view model and removed again in Dispose.
            RoundGameManager.RoundScoreChanged += OnRoundScoreChanged;
        }

        #endregion

        #region ViewModel Methods

        public override void Dispose ()
        {
            base.Dispose ();

            RoundGameManager.RoundScoreChanged -= OnRoundScoreChanged;
        }

        public override void ViewActivated ()
        {
            base.ViewActivated ();

            // Activation reuses cached data. Only a score-change event passes forceUpdate true.
            ReloadView (forceUpdate: false);
        }

        #endregion

        #region RoundScorecardViewModel Methods

        protected override async Task RefreshData (bool forceFetch = false)
        {
            await base.RefreshData (forceFetch);

            // The round game is fetched once and then kept, unless a forced fetch asks for it
            // again.
            if (RoundGame == null || forceFetch)
            {
                RoundGame = await RoundService.GetRoundGame ();
            }
        }

        protected override async Task GetRoundScorecard (bool forceFetch = false)
        {
            if (RoundScorecard == null || forceFetch)
            {
                // A scorecard already loaded is reused unless forceFetch is set.
                RoundScorecard = await RoundGameManager?.GetRoundScorecard ();
            }
        }

        protected override void BuildScorecardItems ()
        {
            base.BuildScorecardItems ();

            var items = new List<ViewItem> ();

            // Build Header View
            var toParType = "Gross";
            // Gross is the default. Both values fall back to 0 when there is no main scorecard.
            var toPar = MainScorecard?.GrossToPar ?? 0;

            // Under handicap scoring the label and value switch to net. For example, GrossToPar 5
            // and NetToPar 1 produce the label "Net" and the text from GetToParText(1).
            if (RoundScorecard?.UseHandicapScoring ?? false)
            {
                toParType = "Net";
                toPar = MainScorecard?.NetToPar ?? 0;
            }

            // Out, In and Total stay gross even under handicap scoring. They are null text when
            // there is no main scorecard.
            var headerItem = new ScorecardHeaderItem
            {
                OutTotalText = MainScorecard?.GrossScoreOut.ToString (),
                InTotalText = MainScorecard?.GrossScoreIn.ToString (),
                TotalText = MainScorecard?.GrossScoreTotal.ToString (),
                ToParValueText = ScorecardUtil.GetToParText (toPar),
                ToParLabelText = toParType
            };

            items.Add (headerItem);

            // Add scores
            if (ScoresRows > 0)
            {
                // Only row 0 of the matrix is used, filtered to the watch ScorecardScoreItem type.
                // CreateScoreItem below builds that type, so its items pass the filter.
                var scoreItemsRowItem = ScoresMatrix?.GetRow (0)?.Where (x => x is ScorecardScoreItem)?.ToList ();

                if (scoreItemsRowItem is null)
                {
                    scoreItemsRowItem = new List<ViewItem> ();
                }

                items.AddRange (scoreItemsRowItem);
            }

            // Build Footer View
            var footerItem = new ScorecardFooterItem
            {
                Clickable = true,
                Click = () => PromptEndActiveRound (),
                TitleText = RoundGame?.GetEndRoundActionText()
            };

            // The item order is fixed: header first, then the scores, then the footer.
            items.Add (footerItem);

            // The list is published only once it is complete.
            ScorecardItems = items;
        }

        /// <summary>
        /// Returns the watch subclass, so that ConfigureScoreItem can fill the watch-only text
        /// fields and the row filter above keeps the item.
        /// </summary>
        protected override CyleRa.Compete.CoursePlay.Models.ScorecardScoreItem CreateScoreItem (PlayerScorecard playerScorecard, HoleScore holeScore)
        {
            var scoreItem = new ScorecardScoreItem
            {
                Data = holeScore,
                IsEditable = playerScorecard.Editable
            };

            return scoreItem;
        }

        protected override void ConfigureScoreItem (CyleRa.Compete.CoursePlay.Models.ScorecardScoreItem scoreItem, IndexPair indexPath)
        {
            base.ConfigureScoreItem (scoreItem, indexPath);

            // Only editable items get a tap handler. All other items stay inert.
            if (scoreItem.IsEditable)
            {
                scoreItem.Clickable = true;
                // The lambda captures this item and its index pair, so each tap edits its own
                // hole.
                scoreItem.Click = () => UpdateScoreItemScore (scoreItem, indexPath);
            }

            if (scoreItem is ScorecardScoreItem watchScoreItem)
            {
                // When the round or its player round is missing, these are null and the text reads
                // "PAR " or "HCP " with no value.
                var holePar = RoundGame?.PlayerRound?.GetHolePar (scoreItem.HoleNumber);
                var holeHandicap = RoundGame?.PlayerRound?.GetHoleHandicap (scoreItem.HoleNumber);

                watchScoreItem.HoleParText = $"PAR {holePar}";
                watchScoreItem.HoleHandicapText = $"HCP {holeHandicap}";

                // Text and image follow the same UseHandicapScoring flag as the header, so the
                // header and the rows show the same kind of score.
                watchScoreItem.HoleScoreText = RoundScorecard.UseHandicapScoring ? watchScoreItem.NetScoreText : watchScoreItem.GrossScoreText;

                watchScoreItem.HoleScoreImage = RoundScorecard.UseHandicapScoring ? watchScoreItem.NetScoreImage : watchScoreItem.GrossScoreImage;
            }
        }

        #endregion

        protected void UpdateScoreItemScore (CyleRa.Compete.CoursePlay.Models.ScorecardScoreItem scoreItem, IndexPair indexPath)
        {
            var hole = scoreItem.HoleNumber;
            // If the manager returns no context, the tap does nothing.
            var scoreChangeContext = RoundGameManager?.CreateScoreChangeContext (hole);

            if (scoreChangeContext != null)
            {
                // The context must be stored under this key before the update view opens.
                // RoundScoringInputViewModel reads it in its constructor and throws if it is
                // absent.
                CoursePlayData.Put (scoreChangeContext, "ScoreChangeContextKey", true);

                RunOnUiThread (ScorecardViewManager.ShowScoreUpdateView);
            }
        }

        protected void PromptEndActiveRound ()
        {
            // Both choices end the round. They differ only in whether the scorecard is saved to
            // the backend.
            RoundGameUtil.PromptFinalEndActiveRound (
                viewManager: ViewManager,
                roundService: RoundService,
                saveScorecard: () => EndActiveRound (saveToBackend: true),
                deleteScorecard: () => EndActiveRound (saveToBackend: false)
            );
        }

        protected void EndActiveRound (bool saveToBackend)
        {
            // Runs off the UI thread. CloseView runs only when EndRoundGame succeeds, and the busy
            // state is cleared after success or after a handled error.
            Task.Run (async () =>
            {
                IsBusy (true);

                try
                {
                    await RoundService.EndRoundGame (saveToBackend);

                    RunOnUiThread (ScorecardViewManager.CloseView);
                }
                catch (Exception ex)
                {
                    HandleError (ex);
                }

                IsBusy (false);
            });
        }

        #region Observation

        void OnRoundScoreChanged (object sender, EventArgs e)
        {
            // A score change always forces a refetch rather than reusing the cached scorecard.
            ReloadView (forceUpdate: true);
        }
        #endregion
    }
}
