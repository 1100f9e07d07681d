/*
 * Adds nothing to BaseRoundScorecardFragment. NewInstance just constructs it, keeping the base
 * layout and label binding.
 */
namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class RoundScorecardFragment : BaseRoundScorecardFragment
    {
        public static RoundScorecardFragment NewInstance()
        {
            var fragment = new RoundScorecardFragment();
            return fragment;
        }

        public RoundScorecardFragment()
        {
        }
    }
}
