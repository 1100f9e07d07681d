using CyleRa.CoursePlay.Droid.RoundSetup;

namespace CyleRa.Droid.CoursePlayM
{
    public class GameDetailFragment : BaseGameDetailFragment
    {
    }
}
