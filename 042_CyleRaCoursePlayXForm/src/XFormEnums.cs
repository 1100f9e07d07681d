/*
 * Declares shared types: map pin kinds, a map controller with one update call, and icon
 * identifiers, where None makes scorecards fall back to the blank score icon.
 */
namespace CyleRa.CoursePlay.XForm
{
    public enum CustomPinType
    {
        Tee,
        Hole,
        CenterUp,
        Center,
        CenterDown
    }

    public interface IMapController
    {
        void UpdateMapMarkup();
    }

    public enum XFormImages
    {
        None,

        IcGpsPersonPlaceholder,
        IcGross,
        IcNet,
        IcScoreDoubleCircle,
        IcScoreSimpleCircle,
        IcScoreSimpleSquare,
        IcScoreDoubleSquare,
        IcScoreBlank,

        IcScorecard
    }
}
