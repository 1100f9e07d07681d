/*
 * Builds a Stateless machine that tracks approach to, entry into and exit from a target area,
 * judged by a check function the caller supplies. ThresholdCrossed moves it from Indeterminate to
 * InProximity. Each CheckTargetArea then calls the function, entering the area when it returns
 * true and exiting when it later returns false, after which the machine resets itself to
 * Indeterminate. The check function must be set before Build, and a transition handler can be
 * attached to observe each move.
 */
using System;
using Stateless;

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
        ThresholdCrossed,
        ContainsTargetArea,
        OutsideTargetArea,
        CheckTargetArea,
        TimedOut
    }

    #region Area Tracking State Machine

    public class AreaTrackingSM : StateMachine<AreaTrackingState, AreaTrackingTrigger>
    {
        /// <summary>
        /// Immediate firing runs a trigger fired from inside an entry action straight away, and the
        /// reset on entering Exited relies on this.
        /// </summary>
        protected AreaTrackingSM(AreaTrackingState initialState) : base(initialState, FiringMode.Immediate)
        {
        }

        public class Builder
        {
            private readonly AreaTrackingSM stateMachine;
            private Func<bool> targetAreaCheckFunc;
            public Builder()
            {
                stateMachine = new AreaTrackingSM(AreaTrackingState.Indeterminate);
            }

            public AreaTrackingSM Build()
            {
                if (targetAreaCheckFunc == null) {
                    throw new InvalidOperationException("No target area check function set using `SetTargetAreaCheckFunc`");            
                }

                var isAtTargetArea = targetAreaCheckFunc;

                stateMachine.Configure(AreaTrackingState.Indeterminate)
                    .PermitReentry(AreaTrackingTrigger.Reset)
                    .Permit(AreaTrackingTrigger.ThresholdCrossed, AreaTrackingState.InProximity)
                    .Ignore(AreaTrackingTrigger.CheckTargetArea);

                // From InProximity, TimedOut or Reset go back to Indeterminate; the two guards are
                // exact opposites, so for any one result of the check a CheckTargetArea either
                // enters or is ignored.
                stateMachine.Configure(AreaTrackingState.InProximity)
                    .Permit(AreaTrackingTrigger.Reset, AreaTrackingState.Indeterminate)
                    .Permit(AreaTrackingTrigger.TimedOut, AreaTrackingState.Indeterminate)
                    .PermitIf(AreaTrackingTrigger.CheckTargetArea, AreaTrackingState.Entered, () => isAtTargetArea())
                    .IgnoreIf(AreaTrackingTrigger.CheckTargetArea, () => !isAtTargetArea());

                stateMachine.Configure(AreaTrackingState.Entered)
                    .Permit(AreaTrackingTrigger.Reset, AreaTrackingState.Indeterminate)
                    .PermitIf(AreaTrackingTrigger.CheckTargetArea, AreaTrackingState.Exited, () => !isAtTargetArea())
                    .IgnoreIf(AreaTrackingTrigger.CheckTargetArea, () => isAtTargetArea());
                
                // The entry action fires Reset at once, so a transition handler sees both the move
                // into Exited and the return to Indeterminate, and the machine never stays in
                // Exited.
                stateMachine.Configure(AreaTrackingState.Exited)
                    .Permit(AreaTrackingTrigger.Reset, AreaTrackingState.Indeterminate)
                    .Ignore(AreaTrackingTrigger.CheckTargetArea)
                    .OnEntry(() => stateMachine.Fire(AreaTrackingTrigger.Reset));

                // Triggers not configured for a state, such as ThresholdCrossed while InProximity
                // or TimedOut while Entered, are swallowed here rather than throwing.
                stateMachine.OnUnhandledTrigger((state, trigger) => {
                });
                return stateMachine;
            }

            public Builder SetTargetAreaCheckFunc(Func<bool> targetAreaCheckFunc)
            {
                this.targetAreaCheckFunc = targetAreaCheckFunc;
                return this;
            }

            public Builder SetTransitionHandler(Action<StateMachine<AreaTrackingState, AreaTrackingTrigger>.Transition> stateTransitionHandler)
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
