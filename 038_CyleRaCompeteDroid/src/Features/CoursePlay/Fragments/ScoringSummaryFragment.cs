/*
 * Scoring summary screen that takes its photos from the locator's bitmap photo repository and
 * opens the score editor as a bottom sheet. Saving builds a score update request from the change
 * context, applies it through the golfers view model and closes the sheet, while cancel just
 * closes it.
 */
namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    using Android.OS;

    using CyleRa.Compete.Bootstrapping;
    using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Scoring;
    using CyleRa.Compete.Droid.Fragments;
    using CyleRa.Compete.Services.CoursePlay.Models;
    using CyleRa.Compete.Util;
    using CyleRa.Social.Media;

    public class ScoringSummaryFragment : BaseScoringSummaryFragment
    {
        protected override IBitmapPhotoRepository PhotoRepository
        {
            // Resolved on each access. The base reads it when building the golfers view model.
            get { return Locator.Get<IBitmapPhotoRepository>(); }
        }

        public static ScoringSummaryFragment NewInstance()
        {
            var fragment = new ScoringSummaryFragment();
            return fragment;
        }

        public override void ShowScoreUpdateView(HoleScoreChange scoreChangeContext)
        {
            // Without a hosting activity or fragment manager, the editor is not shown.
            if (this.Activity?.SupportFragmentManager == null) return;
            
            var scoreInputDialog = BaseBottomSheetDialogFragment.GetInstance();
            scoreInputDialog.Title = TextResource.EditScore;

            var scoreInputFragment = ScoringInputFragment.NewInstance(scoreChangeContext);
            scoreInputFragment.CancelClicked = scoreInputDialog.CloseFragmentAction;
            scoreInputFragment.SaveClicked =
                () =>
                    {
                        var scoreChange = ScoreUpdateRequest.Create(scoreChangeContext);
                        // The update goes through the golfers view model, which then reports back
                        // through OnPlayerScoresUpdated.
                        this.GolfersViewModel.UpdateScore(scoreChange);

                        scoreInputDialog.CloseFragmentAction?.Invoke();
                    };

            scoreInputDialog.Fragment = scoreInputFragment;
            scoreInputDialog.ShowNow(this.Activity?.SupportFragmentManager, "ScoreInputDialog");
        }
    }
}
