/*
 * Three enums naming area crossings on a course, hole outcomes and scoring notices; no member sets
 * a value, so each equals its position from zero.
 */
namespace CyleRa.Compete.Services.AutoScoring.Models
{
    public enum CourseActivityType
    {
        HoleTeesEntered,
        HoleTeesExited,
        HoleGreensEntered,
        HoleGreensExited,
        HolePolygonInside,
        HolePolygonOutside,
    };

    public enum HoleActivityType
    {
        DidSkipHole,
        WillFinishHole,
        DidFinishHole,
    }

    public enum ScoringActivityType
    {
        ScoreEstimateReady,
        HoleArrival
    }
}
