/*
 * Integer slider titled with the handicap-percentage resource, keeping the default 0 to 100 range.
 */
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundSetup;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class SetHandicapPercentageFragment : IntegerSliderFragment
    {
        protected override string SliderTitle => RoundSetupResource.HandicapPercentage;
    }
}
