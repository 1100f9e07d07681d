/*
 * Scorecard fragment for entering and submitting a round's scores. Its view model is a quick-input
 * scorecard model, read through two typed casts: one drives the primary action button and info
 * text, and the other toggles quick-score mode. Tapping a score opens a bottom-sheet editor, while
 * quick mode opens a keypad sheet whose hole navigation and key presses go back to the view model.
 * That model calls the view-manager methods here to show, close and step the sheet, scroll the
 * grid to a cell, and finish or continue to confirmation.
 */
namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    using Android.App;
    using Android.OS;
    using Android.Views;
    using Android.Widget;

    using CyleRa.Compete.Bootstrapping;
    using CyleRa.Compete.CoursePlay.ViewManagers;
    using CyleRa.Compete.CoursePlay.ViewModels;
    using CyleRa.Compete.Droid.Common.Scorecard;
    using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
    using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Scoring;
    using CyleRa.Compete.Droid.Fragments;
    using CyleRa.Compete.Droid.Util;
    using CyleRa.Compete.Library;
    using CyleRa.Compete.Services.Analytics.Util;
    using CyleRa.Compete.Services.CoursePlay.Interfaces;
    using CyleRa.Compete.Services.CoursePlay.Models;
    using CyleRa.Compete.Util;

    public class RoundScorecardSaveFragment : BaseRoundScorecardFragment, IRoundScorecardScoreInputViewManager, IRoundScorecardQuickInputViewManager
    {
        /// <summary>
        /// These fields hold the open quick-score sheet and its content. They stay set until
        /// CloseQuickScoreInputView clears them.
        /// </summary>
        protected BaseBottomSheetDialogFragment quickScoreInputDialog;
        protected QuickScoringInputFragment quickScoreFragment;

        /// <summary>
        /// Both properties cast the same view model with `as`, so each is null when the view model
        /// is not of that type.
        /// </summary>
        protected RoundScorecardScoreInputViewModel ScoreInputViewModel => this.viewModel as RoundScorecardScoreInputViewModel;

        protected RoundScorecardQuickInputViewModel QuickInputViewModel => this.viewModel as RoundScorecardQuickInputViewModel;

        /// <summary>
        /// Resolved from the locator on each access.
        /// </summary>
        protected ICompeteRoundScoringService RoundScoringService => Locator.Get<ICompeteRoundScoringService>();

        protected TextView ActionInfoLabel { get; set; }

        protected Button PrimaryActionButton { get; set; }

        public static RoundScorecardSaveFragment NewInstance()
        {
            var fragment = new RoundScorecardSaveFragment();
            return fragment;
        }

        public RoundScorecardSaveFragment()
        {
        }

        public override RoundScorecardViewModel CreateViewModel ()
        {
            // Built with this fragment as its view manager, so the model's callbacks land in the
            // methods below.
            return new RoundScorecardQuickInputViewModel(this, this.RoundScoringService);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Fills the RoundGameManager declared below for the golfers view-manager interface.
            this.RoundGameManager = Locator.Get<IRoundGameManager>();
        }

        protected override View InflateView(LayoutInflater inflater, ViewGroup container)
        {
            return inflater.Inflate(Resource.Layout.fragment_scorecard_save, container, false);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Records the submit-score screen each time the fragment resumes.
            Analytics.SetScreen(Compete.Services.Analytics.Compete.ScreenName.SubmitScore);
        }

        protected override void SetupView(View view)
        {
            base.SetupView(view);

            this.ActionInfoLabel = view.FindViewById<TextView>(Resource.Id.label_action_info);
            this.PrimaryActionButton = view.FindViewById<Button>(Resource.Id.btn_primary_action);
            this.PrimaryActionButton.ApplyStyle(ControlStyle.Default);
            // Taps go to the view model. The null-conditional call makes the button do nothing if
            // the view model lacks score-input support.
            this.PrimaryActionButton.Click += (sender, e)
                => this.ScoreInputViewModel?.PerformPrimaryAction();

            this.ScoreModeBtn.ApplyStyle(ControlStyle.Highlighted);
            this.ScoreModeBtn.Click += (sender, e)
                => this.QuickInputViewModel?.ToggleQuickScoreMode();
        }

        public override void UpdateUi()
        {
            base.UpdateUi();
            this.ActionInfoLabel.Text = this.ScoreInputViewModel?.ActionInfoText;
            this.PrimaryActionButton.Enabled = this.ScoreInputViewModel?.PrimaryActionEnabled ?? false;
            this.PrimaryActionButton.Text = this.ScoreInputViewModel?.PrimaryActionText;

            // Once the scorecard is saved, the hosting activity's result is set to OK. The caller
            // then sees success even if the user leaves by back rather than through
            // CloseScorecardView.
            if (this.ScoreInputViewModel.IsScorecardSaved)
            {
                this.Activity?.SetResult(Result.Ok);
            }

            if (this.ScoreInputViewModel.IsScorecardEditable)
            {
                // This method only ever makes the score-mode container visible, then syncs the
                // toggle text to the current mode.
                this.ScoreModeContainer.Visibility = ViewStates.Visible;
                this.UpdateQuickScoreToggle();
            }
        }

        #region IRoundScoringGolfersViewManager

        public IRoundGameManager RoundGameManager { get; protected set; }

        public void OnPlayerScoreUpdated(IndexPair indexPair) { }

        public void ShowScoreUpdateView(HoleScoreChange scoreChangeContext)
        {
            if (this.Activity?.SupportFragmentManager == null) return;
            
            // Each call builds a new sheet whose score input fragment starts from the given change
            // context.
            var scoreInputDialog = BaseBottomSheetDialogFragment.GetInstance();
            scoreInputDialog.Title = TextResource.EditScore;

            var scoreInputFragment = ScoringInputFragment.NewInstance(scoreChangeContext);
            scoreInputFragment.CancelClicked = scoreInputDialog.CloseFragmentAction;
            scoreInputFragment.SaveClicked =
                () =>
                    {
                        // The save request is built from the same context object handed to the
                        // input fragment. It is applied through the score-input view model before
                        // the sheet closes.
                        var scoreChange = ScoreUpdateRequest.Create(scoreChangeContext);
                        this.ScoreInputViewModel.UpdateScore(scoreChange);

                        scoreInputDialog.CloseFragmentAction?.Invoke();
                    };

            scoreInputDialog.Fragment = scoreInputFragment;
            scoreInputDialog.ShowNow(this.Activity?.SupportFragmentManager, "ScoreInputDialog");
        }

        #endregion IRoundScoringGolfersViewManager

        #region IRoundScorecardScoreInputViewManager

        public void CloseScorecardView()
        {
            this.Activity?.SetResult(Result.Ok);
            this.Activity?.Finish();
        }

        public void ContinueToConfirmationView()
        {
            RoundScorecardConfirmationActivity.StartActivity(this.Activity, this.viewModel.RoundScorecard);
        }

        #endregion IRoundScorecardScoreInputViewManager

        #region IRoundScorecardQuickInputViewManager

        public void ShowQuickScoreInputView(HoleScoreChange scoreChangeContext, HoleScoreChangedHandler scoreChangedCallback)
        {
            // The open sheet serves the next hole chosen too (its keys send to the view model's hole).
            if (this.Activity?.SupportFragmentManager == null || this.quickScoreInputDialog?.IsAdded == true) return;
            // A second call returns early while the sheet is added, so the callback captured below
            // is the one from the call that opened the sheet.
            this.quickScoreInputDialog = BaseBottomSheetDialogFragment.GetInstance();
            this.quickScoreInputDialog.ShowTitleSection = false;

            this.quickScoreFragment = new QuickScoringInputFragment();
            this.quickScoreFragment.CancelView = 
                () =>
                    {
                        // Cancelling flushes pending score changes with a null argument and then
                        // clears the selected hole.
                        this.QuickInputViewModel.ProcessPendingScoreChanges(null);
                        this.QuickInputViewModel.ClearSelectedHole();
                    };
            // Done only closes the sheet, and hole navigation is handed to the view model.
            this.quickScoreFragment.DoneClicked = () => this.quickScoreInputDialog?.CloseFragmentAction?.Invoke();
            this.quickScoreFragment.HoleBack = () => this.QuickInputViewModel?.TrySelectPreviousHole();
            this.quickScoreFragment.NextHole = () => this.QuickInputViewModel?.TrySelectNextHole();
            // Keypad presses go to the callback that the view model passed in.
            this.quickScoreFragment.SendScoreAction = (x, y) => scoreChangedCallback?.Invoke(x, y);

            this.quickScoreInputDialog.Fragment = this.quickScoreFragment;
            this.quickScoreInputDialog.ShowNow(this.Activity?.SupportFragmentManager, "QuickScoreInputDialog");
        }

        public void CloseQuickScoreInputView()
        {
            this.quickScoreInputDialog?.CloseFragmentAction?.Invoke();
            // Clearing the fields lets the next ShowQuickScoreInputView build a fresh sheet. Until
            // then, the next and previous button updates do nothing.
            this.quickScoreInputDialog = null;
            this.quickScoreFragment = null;
        }

        public void UpdateQuickScoreToggle()
        {
            // The label names the other mode: with quick mode on the button reads Compete Scoring,
            // otherwise Quick Scoring Mode. A view model without quick input counts as off.
            bool isChecked = this.QuickInputViewModel?.QuickScoreModeEnabled ?? false;
            if (isChecked)
            {
                this.ScoreModeBtn.Text = "Compete Scoring";
            }
            else
            {
                this.ScoreModeBtn.Text = "Quick Scoring Mode";
            }
        }

        public void ScrollToCellIfNeeded(IndexPair indexPair)
        {
            // Any failure, such as a missing row or cell at the index, is swallowed and the scroll
            // is skipped.
            try
            {
                int cellWidthDip = 36;
                // Rows are 80 dip tall when the third score line is hidden, otherwise 120, and
                // columns are 36 dip wide. Example: I = 2, J = 5 with the third score shown gives
                // a rectangle from (180, 240) to (216, 360) dip, before conversion to pixels.
                int cellHeightDip = this.viewModel.Score3Hidden ? 80 : 120;
                int cellLeft = indexPair.J * GraphicsUtil.DipToPx(cellWidthDip);
                int cellTop = indexPair.I * GraphicsUtil.DipToPx(cellHeightDip);
                int cellRight = cellLeft + GraphicsUtil.DipToPx(cellWidthDip);
                int cellBottom = cellTop + GraphicsUtil.DipToPx(cellHeightDip);
                var linearLayout = this.contentItemsContainerView.GetChildAt(indexPair.I) as LinearLayout;
                var scoreView = linearLayout.GetChildAt(indexPair.J);
                var scrollToRect = new Android.Graphics.Rect(0, 0,
                    GraphicsUtil.DipToPx(cellWidthDip), GraphicsUtil.DipToPx(cellHeightDip));
                // The horizontal request uses the cell's own bounds, while the vertical request
                // uses the grid-offset rectangle computed above.
                this.contentHorizontalScrollView.RequestChildRectangleOnScreen(scoreView, scrollToRect, true);

                var scrollToRectVertical = new Android.Graphics.Rect(cellLeft, cellTop, cellRight, cellBottom);
                this.contentVerticalScrollView.RequestChildRectangleOnScreen(scoreView, scrollToRectVertical, true);
            }
            catch
            {
            }
        }

        public void UpdateNextHoleButton(bool showOrHide)
        {
            // Does nothing while no quick-score sheet is open.
            this.quickScoreFragment?.ShowOrHideNextHoleBtn(showOrHide);
        }

        public void UpdatePreviousHoleButton(bool showOrHide)
        {
            this.quickScoreFragment?.ShowOrHidePreviousHoleBtn(showOrHide);
        }

        #endregion IRoundScorecardQuickInputViewManager
    }
}
