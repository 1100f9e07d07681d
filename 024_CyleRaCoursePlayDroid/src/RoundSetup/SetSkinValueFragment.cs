/*
 * Integer slider titled with the skin-value resource, starting at 1 instead of 0 with the default
 * maximum of 100.
 */
using CyleRa.CoursePlay.Service;
using CyleRa.CoursePlay.Service.RoundSetup;

namespace CyleRa.CoursePlay.Droid.RoundSetup
{
    public class SetSkinValueFragment : IntegerSliderFragment
    {
        protected override string SliderTitle => RoundSetupResource.SkinValue;
        protected override int SliderMin => 1;
    }
}
