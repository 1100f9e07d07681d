/*
 * Scorecard screen shared by the round scorecard fragments. It inflates the base scorecard layout,
 * sets the toolbar title, and looks up a title, subtitle and score-mode controls that subclasses
 * read or style. On each UI update the base refresh runs first. Then the title and subtitle labels
 * take the view model's text and collapse when that text is empty.
 */
namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    using Android.Views;
    using Android.Widget;

    using CyleRa.Compete.CoursePlay.ViewManagers;
    using CyleRa.Compete.Droid.Common.Scorecard;
    using CyleRa.Compete.Droid.Fragments;
    using CyleRa.Compete.Util;

    public class BaseRoundScorecardFragment : ScorecardFragment
    {

        protected TextView TitleLabel { get; set; }

        protected TextView SubtitleLabel { get; set; }

        protected LinearLayout ScoreModeContainer { get; set; }

        protected TextView ScoreModeBtn { get; set; }

        public BaseRoundScorecardFragment()
        {
        }

        public static BaseRoundScorecardFragment NewBaseInstance()
        {
            var fragment = new BaseRoundScorecardFragment();
            return fragment;
        }

        /// <summary>
        /// Subclasses override this to inflate their own layout, and SetupView still looks up these
        /// ids in it.
        /// </summary>
        protected override View InflateView(LayoutInflater inflater, ViewGroup container)
        {
            return inflater.Inflate(Resource.Layout.fragment_round_scorecard_base, container, false);
        }

        protected override void SetupView(View view)
        {
            base.SetupView(view);

            this.InitToolbar(view, TextResource.Scorecard, true);

            // FindViewById returns null when the inflated layout lacks an id, so these properties
            // can be null for a subclass that uses another layout.
            this.TitleLabel = view.FindViewById<TextView>(Resource.Id.label_title);
            this.SubtitleLabel = view.FindViewById<TextView>(Resource.Id.label_subtitle);
            this.ScoreModeContainer = view.FindViewById<LinearLayout>(Resource.Id.score_mode_container);
            this.ScoreModeBtn = view.FindViewById<TextView>(Resource.Id.score_mode_btn);
        }

        public override void IsBusy(bool isBusy)
        {
            // Busy state shows or hides a spinner dialog on the hosting activity rather than
            // inside this fragment.
            IsBusySpinnerDialogFragment.IsBusy(this.Activity, isBusy);
        }

        public override void UpdateUi()
        {
            base.UpdateUi();

            // The null checks let a layout without a title or subtitle skip this binding. Gone
            // rather than Invisible frees the space an empty label would take.
            if (this.TitleLabel != null)
            {
                this.TitleLabel.Text = this.viewModel.TitleText;
                this.TitleLabel.Visibility = string.IsNullOrEmpty(this.TitleLabel.Text) ? ViewStates.Gone : ViewStates.Visible;
            }

            if (this.SubtitleLabel != null)
            {
                this.SubtitleLabel.Text = this.viewModel.SubtitleText;
                this.SubtitleLabel.Visibility = string.IsNullOrEmpty(this.SubtitleLabel.Text) ? ViewStates.Gone : ViewStates.Visible;
            }
        }
    }
}
