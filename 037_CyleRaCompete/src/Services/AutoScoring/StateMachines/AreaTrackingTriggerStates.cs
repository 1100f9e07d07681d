/*
 * Pairs the states of an area-tracking state machine with the triggers that move it between them.
 */
namespace CyleRa.Compete.Services.AutoScoring.StateMachines
{
    public enum AreaTrackingState
    {
        Indeterminate,
        InProximity,
        Entered,
        Exited,
    }

    public enum AreaTrackingTrigger
    {
        Reset,
        TimedOut,
        ThresholdCrossed,
        CheckTargetArea,
    }
}
