/*
 * States and triggers for a hole-tracking state machine; with no explicit values, each member's
 * number is its declared position from zero.
 */
namespace CyleRa.Compete.Services.AutoScoring.StateMachines
{
    public enum HoleTrackingState
    {
        Indeterminate,
        NearHole,
        NearTees,
        NearGreens,
        HoleSkipped,
        HolePlayed,
    }

    public enum HoleTrackingTrigger
    {
        Reset,
        InsidePolygon,
        OutsidePolygon,
        ReEnteredPolygon,
        InsideTees,
        InsideGreens,
    }
}
