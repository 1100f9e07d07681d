using CyleRa.Compete.Droid.Features.HandicapLinking;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    public partial class QuickRoundJoinFragment
    {
        /// <summary>
        /// The handicap row opens the handicap sheet over the screen; the handicap set there is the
        /// one the golfer joins the round with, and the row shows it.
        /// </summary>
        public virtual void ShowHandicap()
        {
            HandicapEditFragment.ShowHandicapEditBottomSheet(ChildFragmentManager, value =>
            {
                ViewModel.ManualHandicap = (float)value;
                UpdateHandicap();
            }, (decimal)ViewModel.ManualHandicap, ViewModel.LinkedHandicapEnabled);
        }
    }
}
