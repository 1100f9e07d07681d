/*
 * Defines the callback bundle that drives the end-round prompt and a context value that pairs a
 * round with its computed end state. The Builder creates one flow at construction, and each setter
 * changes that same instance. Build therefore returns the shared object rather than a copy, so any
 * setter called after Build still changes the flow already handed out.
 */
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using Splat;
using System;

namespace CyleRa.Compete.CoursePlay.Util
{
    /// <summary>
    /// Filled by RoundEndUtil's state lookup. The stored RoundGame lets the prompt pick between the
    /// competition and casual wording afterwards.
    /// </summary>
    public struct EndRoundContext
    {
        public EndRoundState State { get; set; }
        public RoundGame RoundGame;

        /// <summary>
        /// False when either RoundGame or its Competition is null. A missing round therefore counts
        /// as casual.
        /// </summary>
        public bool IsCompetitionRound => RoundGame?.Competition != null;
    }

    public class EndRoundFlow
    {
        public Action OnNext { get; private set; }
        public Action OnExit { get; private set; }
        /// <summary>
        /// When true, the end-round prompts leave out the finish-scoring action. The casual prompt
        /// still shows it once nine holes are scored.
        /// </summary>
        public bool IsFinalStep { get; private set; }

        public class Builder
        {
            private EndRoundFlow Flow { get; }

            public Builder()
            {
                Flow = new EndRoundFlow();
            }

            public EndRoundFlow Build() => Flow;

            public Builder SetNext(Action nextHandler)
            {
                Flow.OnNext = nextHandler;
                return this;
            }

            public Builder SetExit(Action exitHandler)
            {
                Flow.OnExit = exitHandler;
                return this;
            }

            public Builder SetFinalStep(bool isFinalStep)
            {
                Flow.IsFinalStep = isFinalStep;
                return this;
            }
        }
    }
}
