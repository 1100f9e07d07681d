/*
 * Adds a quick scoring mode on top of the per-hole score editor. While the mode is on, tapping an
 * editable hole cell selects it and opens a quick input view instead of the per-hole dialog. Each
 * stroke count entered is written straight into the local RoundScorecard and queued in
 * PendingScoreChanges under a player-and-hole key, and the selection can then step to the next or
 * previous editable cell. The queue is sent to the scoring service as one request when the mode is
 * switched off, when the view is deactivated, or before the save prompt. During that send the
 * service's ScoreUpdated handler is detached, and a single reload is forced afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class RoundScorecardQuickInputViewModel : RoundScorecardScoreInputViewModel
    {
        /// <summary>
        /// Null when the view manager does not implement the quick input interface; only the UI
        /// updates at the end of TrySetSelectedScoreItem guard against that with null-conditional
        /// calls.
        /// </summary>
        protected IRoundScorecardQuickInputViewManager QuickInputViewManager => ViewManager as IRoundScorecardQuickInputViewManager;

        /// <summary>
        /// Matrix position of the highlighted hole cell; while it is null the next and previous
        /// hole commands do nothing.
        /// </summary>
        protected IndexPair? SelectedScoreItemIndex { get; set; }

        /// <summary>
        /// Change context built for the selected cell; the quick input view edits it, and
        /// OnScoreChanged writes its strokes and queues it.
        /// </summary>
        protected HoleScoreChange CurrentScoreChangeContext { get; set; }

        /// <summary>
        /// Keyed by GetDictionaryKey, so a later entry for the same player and hole replaces the
        /// earlier one and only the last count per hole is sent.
        /// </summary>
        protected IDictionary<string, HoleScoreChange> PendingScoreChanges { get; }

        public bool QuickScoreModeEnabled { get; protected set; }

        public RoundScorecardQuickInputViewModel(IRoundScorecardQuickInputViewManager viewManager, IRoundScoringService roundScoringService) : base(viewManager, roundScoringService)
        {
            PendingScoreChanges = new Dictionary<string, HoleScoreChange>();
        }

        /// <summary>
        /// Switching off closes the quick input view and flushes the queue. Switching on opens the
        /// first cell that base configuration marked IsNext, and does nothing more when no such
        /// cell exists.
        /// </summary>
        public void ToggleQuickScoreMode()
        {
            QuickScoreModeEnabled = !QuickScoreModeEnabled;
            RunOnUiThread(QuickInputViewManager.UpdateQuickScoreToggle);

            if (QuickScoreModeEnabled == false)
            {
                RunOnUiThread(QuickInputViewManager.CloseQuickScoreInputView);
                ProcessPendingScoreChanges();
                return;
            }

            TrySelectNextUnscoredScoreItem();
        }

        /// <summary>
        /// At the first editable cell there is no previous index, so TrySetSelectedScoreItem
        /// receives null and closes the quick input view instead of wrapping around.
        /// </summary>
        public void TrySelectPreviousHole()
        {
            if (SelectedScoreItemIndex != null)
            {
                var prevIndex = GetPreviousScoreItemIndex(SelectedScoreItemIndex.Value);
                TrySetSelectedScoreItem(prevIndex);
            }
        }

        /// <summary>
        /// At the last editable cell there is no next index, so the quick input view is closed
        /// instead of wrapping around.
        /// </summary>
        public void TrySelectNextHole()
        {
            if (SelectedScoreItemIndex != null)
            {
                var nextIndex = GetNextScoreItemIndex(SelectedScoreItemIndex.Value);
                TrySetSelectedScoreItem(nextIndex);
            }
        }

        /// <summary>
        /// Reloads so that ConfigureScoreItem removes the highlight from every cell.
        /// </summary>
        public void ClearSelectedHole()
        {
            SelectedScoreItemIndex = null;
            CurrentScoreChangeContext = null;
            ReloadView();
        }

        /// <summary>
        /// Runs the flush on a background task guarded by isUpdatingScores. A call made while a
        /// flush is running returns at once and never invokes its completionHandler. Otherwise the
        /// handler runs after the flush, even when nothing was queued, and before the flag is
        /// cleared.
        /// </summary>
        public void ProcessPendingScoreChanges(Action completionHandler = null)
        {
            if (isUpdatingScores == true)
            {
                return;
            }

            isUpdatingScores = true;

            Task.Run(async () =>
            {
                await ProcessPendingScoreChangesAsync();
                completionHandler?.Invoke();
                isUpdatingScores = false;
            });
        }

        /// <summary>
        /// Queued changes are sent when the view goes away, so edits entered in quick mode are not
        /// left only in the local scorecard.
        /// </summary>
        public override void ViewDeactivated()
        {
            base.ViewDeactivated();
            ProcessPendingScoreChanges();
        }

        /// <summary>
        /// IsSelected is reset on every configuration and set only on the cell whose index equals
        /// SelectedScoreItemIndex, so each reload highlights at most one cell.
        /// </summary>
        protected override void ConfigureScoreItem(ScorecardScoreItem scoreItem, IndexPair indexPath)
        {
            base.ConfigureScoreItem(scoreItem, indexPath);

            scoreItem.IsSelected = false;

            if (SelectedScoreItemIndex.HasValue == true)
            {
                if (SelectedScoreItemIndex.Value == indexPath)
                {
                    scoreItem.IsSelected = true;
                }
            }
        }

        protected override void ConfigureOutInScoreItem(ScorecardScoreOutInItem scoreItem, IndexPair indexPath)
        {
            base.ConfigureOutInScoreItem(scoreItem, indexPath);
            // While any change is queued, the out/in cell gets an empty HoleScore, because until
            // the flush only individual hole scores are updated locally.
            ClearScoreDataOnPendingChanges(scoreItem);
        }

        protected override void ConfigureScoreTotalItem(ScorecardScoreTotalItem scoreItem, int index)
        {
            base.ConfigureScoreTotalItem(scoreItem, index);
            ClearScoreDataOnPendingChanges(scoreItem);
        }

        /// <summary>
        /// In quick mode on an unsaved scorecard, the cell is selected and the quick input view is
        /// opened after the reload, reporting the analytics event each time. Otherwise the base
        /// per-hole editor handles the tap.
        /// </summary>
        protected override void EditHoleScore(ScorecardScoreItem scoreItem, IndexPair indexPair)
        {
            if (QuickScoreModeEnabled == true && !IsScorecardSaved)
            {
                TrySetSelectedScoreItem(scoreItem, indexPair, () =>
                {
                    RunOnUiThread(() =>
                    {
                        QuickInputViewManager.ShowQuickScoreInputView(CurrentScoreChangeContext, OnScoreChanged);
                        AnalyticsFactory.ReportCasualQuickScoringModeEnabled();
                    });
                });
                return;
            }

            base.EditHoleScore(scoreItem, indexPair);
        }

        /// <summary>
        /// In quick mode, queued changes are sent first, and the save prompt is opened from the
        /// flush's completion handler on the background task.
        /// </summary>
        protected override void PrompSaveActiveRound()
        {
            if (QuickScoreModeEnabled == true)
            {
                ProcessPendingScoreChanges(() =>
                {
                    base.PrompSaveActiveRound();
                });
            }
            else
            {
                base.PrompSaveActiveRound();
            }
        }

        /// <summary>
        /// For example, PlayerRoundId 12 and hole 7 give the key "12-7".
        /// </summary>
        protected string GetDictionaryKey(HoleScoreChange scoreChangeContext)
        {
            return $"{scoreChangeContext.PlayerRoundId}-{scoreChangeContext.HoleNumber}";
        }

        protected void EnqueuePendingScoreChange(HoleScoreChange scoreChangeContext)
        {
            if (scoreChangeContext == null)
            {
                throw new ArgumentNullException(nameof(scoreChangeContext));
            }

            var key = GetDictionaryKey(scoreChangeContext) ?? throw new NullReferenceException();
            PendingScoreChanges[key] = scoreChangeContext;
        }

        /// <summary>
        /// Does nothing unless the scorecard is editable and changes are queued. ScoreUpdated is
        /// detached first so the request does not trigger its own reload. The finally block then
        /// empties the queue, also after a failure that went to HandleError. It forces one reload
        /// through OnRoundUpdated and reattaches the handler.
        /// </summary>
        protected async Task ProcessPendingScoreChangesAsync()
        {
            if (IsScorecardEditable == true && PendingScoreChanges.Count > 0)
            {
                IsLoading = true;

                try
                {
                    RoundScoringService.ScoreUpdated -= OnRoundUpdated;
                    var scoreUpdateRequest = new ScoreUpdateRequest
                    {
                        HoleScores = PendingScoreChanges.Values?.ToList()
                    };

                    await RoundScoringService?.UpdateRoundScore(scoreUpdateRequest);
                }
                catch (Exception e)
                {
                    HandleError(e);
                }
                finally
                {
                    PendingScoreChanges.Clear();
                    OnRoundUpdated(RoundScoringService, new EventArgs());
                    RoundScoringService.ScoreUpdated += OnRoundUpdated;
                }

                IsLoading = false;
            }
        }

        /// <summary>
        /// Takes the first cell in matrix order with IsNext set and triggers its click, which base
        /// configuration wires to EditHoleScore only for editable cells. It then scrolls the grid
        /// to that cell.
        /// </summary>
        protected void TrySelectNextUnscoredScoreItem()
        {
            MatrixEntry<ViewItem> nextEntry = null;

            foreach (var entry in ScoresMatrix)
            {
                var scoreItem = entry.Value as ScorecardScoreItem;

                if (scoreItem is {IsNext: true})
                {
                    nextEntry = entry;
                    break;
                }
            }

            if (nextEntry != null)
            {
                nextEntry.Value?.TriggerOnClick(false);
                RunOnUiThread(() => { QuickInputViewManager.ScrollToCellIfNeeded(nextEntry.Index); });
            }
        }

        /// <summary>
        /// A null index, meaning no further cell, or an index outside the matrix closes the quick
        /// input view instead of changing the selection.
        /// </summary>
        protected void TrySetSelectedScoreItem(IndexPair? scoreItemIndex)
        {
            if (!scoreItemIndex.HasValue)
            {
                RunOnUiThread(QuickInputViewManager.CloseQuickScoreInputView);
                return;
            }

            try
            {
                var scoreItem = ScoresMatrix.GetValueAtIndex(scoreItemIndex.Value) as ScorecardScoreItem;
                TrySetSelectedScoreItem(scoreItem, scoreItemIndex.Value);
            }
            catch (IndexOutOfRangeException)
            {
                RunOnUiThread(QuickInputViewManager.CloseQuickScoreInputView);
            }
        }

        /// <summary>
        /// Next and previous availability is computed before ReloadView redraws the highlight. The
        /// handler runs after the reload, so the quick input view opens with the new
        /// CurrentScoreChangeContext, which is null when CreateScoreChangeContext returns null.
        /// </summary>
        protected void TrySetSelectedScoreItem(ScorecardScoreItem scoreItem, IndexPair index, Action selectedItemChangedHandler = null)
        {
            CurrentScoreChangeContext = CreateScoreChangeContext(scoreItem, index);

            SelectedScoreItemIndex = index;
            var hasNextHole = GetNextScoreItemIndex(index).HasValue;
            var hasPrevHole = GetPreviousScoreItemIndex(index).HasValue;
            ReloadView();

            if (selectedItemChangedHandler != null)
            {
                selectedItemChangedHandler.Invoke();
            }

            RunOnUiThread(() =>
            {
                QuickInputViewManager?.ScrollToCellIfNeeded(index);
                QuickInputViewManager?.UpdateNextHoleButton(hasNextHole);
                QuickInputViewManager?.UpdatePreviousHoleButton(hasPrevHole);
            });
        }

        /// <summary>
        /// Returns the first entry after index, in the matrix's enumeration order, that is an
        /// editable ScorecardScoreItem, or null when there is none. The "after" test uses
        /// IndexPair's comparison operators.
        /// </summary>
        protected IndexPair? GetNextScoreItemIndex(IndexPair index)
        {
            IndexPair? nextIndex = null;

            foreach (var entry in ScoresMatrix)
            {
                if (entry.Index <= index)
                {
                    continue;
                }

                if (ShouldSkipViewItem(entry.Value) == true)
                {
                    continue;
                }

                nextIndex = entry.Index;
                break;
            }

            return nextIndex;
        }

        /// <summary>
        /// Mirror of GetNextScoreItemIndex: it walks the matrix in reverse and returns the nearest
        /// editable score cell before index.
        /// </summary>
        protected IndexPair? GetPreviousScoreItemIndex(IndexPair index)
        {
            IndexPair? prevIndex = null;

            foreach (var entry in ScoresMatrix.Reverse())
            {
                if (entry.Index >= index)
                {
                    continue;
                }

                if (ShouldSkipViewItem(entry.Value))
                {
                    continue;
                }

                prevIndex = entry.Index;
                break;
            }

            return prevIndex;
        }

        /// <summary>
        /// Compares the exact runtime type, so items of types derived from ScorecardScoreItem are
        /// skipped along with other view items and non-editable cells. This covers the out/in and
        /// total items that ClearScoreDataOnPendingChanges receives.
        /// </summary>
        protected bool ShouldSkipViewItem(ViewItem viewItem)
        {
            if (viewItem.GetType() != typeof(ScorecardScoreItem))
            {
                return true;
            }

            var scoreItem = viewItem as ScorecardScoreItem;
            return scoreItem is {IsEditable: false};
        }

        /// <summary>
        /// Callback from the quick input view: the entered count is set on the selected context,
        /// queued, and mirrored into the local scorecard. With selectsNextHole the selection
        /// advances, which closes the input view after the last editable cell.
        /// </summary>
        protected void OnScoreChanged(int grossStrokes, bool selectsNextHole)
        {
            if (CurrentScoreChangeContext != null)
            {
                CurrentScoreChangeContext.Strokes = grossStrokes;
                EnqueuePendingScoreChange(CurrentScoreChangeContext);
                UpdateRoundScorecard(CurrentScoreChangeContext);
            }

            if (selectsNextHole == true)
            {
                TrySelectNextHole();
            }

            ReloadView();
        }

        /// <summary>
        /// Finds the player's scorecard by ScorecardId equal to PlayerRoundId and the hole by
        /// number; when either is missing nothing changes. A null stroke count is stored as a gross
        /// score of 0. The net figures are reset locally, NetScore to null and NetToPar to 0.
        /// </summary>
        protected void UpdateRoundScorecard(HoleScoreChange scoreChangeContext)
        {
            if (scoreChangeContext == null)
            {
                return;
            }

            var playerScorecard = RoundScorecard?.Scorecards?
                .FirstOrDefault(x => x.ScorecardId == scoreChangeContext.PlayerRoundId);

            var holeScore = playerScorecard?.Scores?
                .FirstOrDefault(x => x.HoleNumber == scoreChangeContext.HoleNumber);

            if (holeScore != null)
            {
                var holePar = scoreChangeContext.HolePar;
                var strokes = scoreChangeContext.Strokes ?? 0;

                holeScore.GrossScore = strokes;
                holeScore.GrossToPar = ScorecardUtil.GetGrossToPar(strokes, holePar);

                holeScore.NetScore = null;
                holeScore.NetToPar = 0;
            }
        }

        /// <summary>
        /// Blanks a subtotal or total cell only while the queue is non-empty; the reload after a
        /// flush configures it again with an empty queue.
        /// </summary>
        protected void ClearScoreDataOnPendingChanges(ScorecardScoreItem scoreItem)
        {
            if (PendingScoreChanges.Count > 0)
            {
                scoreItem.Data = new HoleScore();
            }
        }
    }
}
