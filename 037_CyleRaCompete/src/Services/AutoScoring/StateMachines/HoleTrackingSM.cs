/*
 * Builds a Stateless machine that decides from a stream of position triggers whether a hole was
 * played or skipped. The player must reach the tees, then the greens, then leave the polygon for
 * HolePlayed. Leaving after the tees without reaching the greens gives HoleSkipped. Both outcome
 * states reset to Indeterminate through their entry actions before Fire returns, so they show up
 * in a transition handler set on the builder rather than in the final State.
 */
using System;
using Stateless;

namespace CyleRa.Compete.Services.AutoScoring.StateMachines
{
    public enum HoleTrackingState
    {
        Indeterminate,
        NearHole,
        NearTees,
        NearGreens,
        HolePlayed,
        HoleSkipped
    }

    public enum HoleTrackingTrigger
    {
        Reset,
        InsidePolygon,
        InsideTees,
        InsideGreens,
        OutsidePolygon
    }

    #region Hole Tracking State Machine

    public class HoleTrackingSM : StateMachine<HoleTrackingState, HoleTrackingTrigger>
    {
        protected HoleTrackingSM(HoleTrackingState initialState) : base(initialState, FiringMode.Immediate)
        {
        }

        public class Builder
        {
            private readonly HoleTrackingSM stateMachine;

            public Builder()
            {
                stateMachine = new HoleTrackingSM(HoleTrackingState.Indeterminate);
            }

            public HoleTrackingSM Build()
            {
                // Greens triggers are ignored here, so a hole cannot count as played unless
                // InsideTees arrives first; Reset re-enters the same state.
                stateMachine.Configure(HoleTrackingState.Indeterminate)
                    .Permit(HoleTrackingTrigger.InsidePolygon, HoleTrackingState.NearHole)
                    .Permit(HoleTrackingTrigger.InsideTees, HoleTrackingState.NearTees)
                    .PermitReentry(HoleTrackingTrigger.Reset)
                    .Ignore(HoleTrackingTrigger.OutsidePolygon)
                    .Ignore(HoleTrackingTrigger.InsideGreens);

                // Inside the polygon but not yet at the tees; leaving simply returns to
                // Indeterminate.
                stateMachine.Configure(HoleTrackingState.NearHole)
                    .Permit(HoleTrackingTrigger.Reset, HoleTrackingState.Indeterminate)
                    .Permit(HoleTrackingTrigger.OutsidePolygon, HoleTrackingState.Indeterminate)
                    .Permit(HoleTrackingTrigger.InsideTees, HoleTrackingState.NearTees)
                    .Ignore(HoleTrackingTrigger.InsidePolygon)
                    .Ignore(HoleTrackingTrigger.InsideGreens);

                // Once at the tees, leaving the polygon without any InsideGreens means the hole
                // was skipped.
                stateMachine.Configure(HoleTrackingState.NearTees)
                    .Permit(HoleTrackingTrigger.Reset, HoleTrackingState.Indeterminate)
                    .Permit(HoleTrackingTrigger.OutsidePolygon, HoleTrackingState.HoleSkipped)
                    .Permit(HoleTrackingTrigger.InsideGreens, HoleTrackingState.NearGreens)
                    .Ignore(HoleTrackingTrigger.InsidePolygon)
                    .Ignore(HoleTrackingTrigger.InsideTees);

                // Tees triggers are now ignored, so going back to the tees does not undo reaching
                // the greens; leaving then marks the hole played.
                stateMachine.Configure(HoleTrackingState.NearGreens)
                    .Permit(HoleTrackingTrigger.Reset, HoleTrackingState.Indeterminate)
                    .Permit(HoleTrackingTrigger.OutsidePolygon, HoleTrackingState.HolePlayed)
                    .Ignore(HoleTrackingTrigger.InsidePolygon)
                    .Ignore(HoleTrackingTrigger.InsideTees)
                    .Ignore(HoleTrackingTrigger.InsideGreens);

                // Entry fires Reset at once, so the machine passes through HoleSkipped into
                // Indeterminate within the same firing.
                stateMachine.Configure(HoleTrackingState.HoleSkipped)
                    .Permit(HoleTrackingTrigger.Reset, HoleTrackingState.Indeterminate)
                    .Ignore(HoleTrackingTrigger.OutsidePolygon)
                    .Ignore(HoleTrackingTrigger.InsidePolygon)
                    .Ignore(HoleTrackingTrigger.InsideTees)
                    .Ignore(HoleTrackingTrigger.InsideGreens)
                    .OnEntry(() => stateMachine.Fire(HoleTrackingTrigger.Reset));

                // Trace: Indeterminate, InsidePolygon to NearHole, InsideTees to NearTees,
                // InsideGreens to NearGreens, OutsidePolygon to HolePlayed, whose entry Reset
                // returns it to Indeterminate.
                stateMachine.Configure(HoleTrackingState.HolePlayed)
                    .Permit(HoleTrackingTrigger.Reset, HoleTrackingState.Indeterminate)
                    .Ignore(HoleTrackingTrigger.OutsidePolygon)
                    .Ignore(HoleTrackingTrigger.InsidePolygon)
                    .Ignore(HoleTrackingTrigger.InsideTees)
                    .Ignore(HoleTrackingTrigger.InsideGreens)
                    .OnEntry(() => stateMachine.Fire(HoleTrackingTrigger.Reset));

                // Every state above configures all five triggers, so none of them reaches this
                // handler.
                stateMachine.OnUnhandledTrigger((state, trigger) => {
                });
                return stateMachine;
            }

            public Builder SetTransitionHandler(Action<StateMachine<HoleTrackingState, HoleTrackingTrigger>.Transition> stateTransitionHandler)
            {
                if (stateTransitionHandler != null)
                {
                    stateMachine.OnTransitioned(stateTransitionHandler);
                }
                return this;
            }
        }
    }

    #endregion
}
