using System;
using CyleRa.Business.Application.CyleRa.Models;

namespace CyleRa.Business.Application.Shared.Models
{
    /// <summary>
    /// One snapshot of the app state, flags and user state.
    /// </summary>
    public sealed class StateContext
    {
        public static readonly StateContext Default = new StateContext(AppState.None, AppFlags.None, UserState.None);

        public AppState AppState { get; }
        public AppFlags AppFlags { get; }
        public UserState UserState { get; }

        public StateContext(AppState appState, AppFlags appFlags, UserState userState)
        {
            AppState = appState;
            AppFlags = appFlags;
            UserState = userState;
        }
    }

    /// <summary>
    /// The state a condition is checked against: the new one and the one before it (null when
    /// checked outside a change).
    /// </summary>
    public sealed class StateEvaluationContext
    {
        public StateContext NewState { get; }
        public StateContext OldState { get; }

        public StateEvaluationContext(StateContext newState, StateContext oldState)
        {
            NewState = newState ?? throw new ArgumentNullException(nameof(newState));
            OldState = oldState;
        }
    }

    /// <summary>
    /// When a task may run: every part given to the builder must hold for the new state.
    /// </summary>
    public sealed class StateCondition
    {
        private readonly Func<StateContext, bool> _predicate;

        private StateCondition(Func<StateContext, bool> predicate)
        {
            _predicate = predicate;
        }

        public bool Evaluate(StateEvaluationContext context)
        {
            return context?.NewState != null && _predicate(context.NewState);
        }

        public sealed class Builder
        {
            private Func<StateContext, bool> _predicate = state => true;

            public Builder WithAppState(AppState appState)
            {
                var previous = _predicate;
                _predicate = state => previous(state) && state.AppState == appState;
                return this;
            }

            /// <summary>
            /// All the given flags must be set.
            /// </summary>
            public Builder WithAppFlags(AppFlags appFlags)
            {
                var previous = _predicate;
                _predicate = state => previous(state) && (state.AppFlags & appFlags) == appFlags;
                return this;
            }

            public Builder WithAppFlags(Func<AppFlags, bool> appFlagsCondition)
            {
                var previous = _predicate;
                _predicate = state => previous(state) && appFlagsCondition(state.AppFlags);
                return this;
            }

            public StateCondition Build()
            {
                return new StateCondition(_predicate);
            }
        }
    }
}
