/*
 * Holds the score being entered for one hole and keeps strokes, putts and penalties within limits
 * that follow the stroke count. Every value is read from and written to the score change context
 * supplied by the view manager. Initialize throws when that context is null, and fills in par and
 * two putts when the context holds no score. Changing strokes recomputes the other limits,
 * refreshes their controls and writes back the capped putts and penalties.
 */
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Services.GraphApi.Models;
using System;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Compete.CoursePlay.Util;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class RoundScoringInputViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Putts may be at most one less than strokes and penalties at most three less, never below
        /// 0; for 5 strokes the limits are 4 putts and 2 penalties.
        /// </summary>
        protected const int DefaultPutts = 2;
        protected const int PuttsLimitOffset = -1;
        protected const int PenaltiesLimitOffset = -3;

        public IRoundScoringInputViewManager ViewManager { get; }

        protected virtual HoleScoreChange ScoreChangeContext => ViewManager.ScoreChangeContext;

        public int? Strokes => ConstrainValue(ScoreChangeContext.Strokes, StrokesLimit);

        /// <summary>
        /// A missing putt count reads as 2, while missing strokes and penalties stay null.
        /// </summary>
        public int? Putts => ConstrainValue(ScoreChangeContext.Putts, PuttsLimit, DefaultPutts);

        public int? Penalties => ConstrainValue(ScoreChangeContext.Penalties, PenaltiesLimit);

        public FairwayHit? Fairway => ScoreChangeContext.Fairway;

        public int StrokesLimit => 12;

        public int PuttsLimit => Math.Max(0, Strokes.GetValueOrDefault() + PuttsLimitOffset);

        public int PenaltiesLimit => Math.Max(0, Strokes.GetValueOrDefault() + PenaltiesLimitOffset);

        public int HoleNumber => ScoreChangeContext.HoleNumber;

        public int HolePar => ScoreChangeContext.HolePar;

        public int HoleHandicap => ScoreChangeContext.HoleHandicap;

        public virtual string HoleInfoText => $"Hole {HoleNumber}  •  Par {HolePar}  •  Handicap {HoleHandicap}";

        /// <summary>
        /// Driving accuracy is not asked for on par 3 or shorter holes.
        /// </summary>
        public bool DrivingAccuracyHidden => HolePar <= 3;

        #endregion

        #region Construction

        public RoundScoringInputViewModel(IRoundScoringInputViewManager viewManager) : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        #endregion

        #region Methods

        public void Initialize()
        {
            if (ScoreChangeContext == null)
            {
                throw new ArgumentException($"{nameof(ScoreChangeContext)} cannot be null");
            }

            // A hole with no score starts at par with 2 putts, for example 4 strokes and 2 putts
            // on a par 4.
            if (!ScoreChangeContext.HasScore())
            {
                ScoreChangeContext.Strokes = ScoreChangeContext.HolePar;
                ScoreChangeContext.Putts = DefaultPutts;
            }

            RunOnUiThread(() =>
            {
                ViewManager.UpdateUi();
                ViewManager.UpdateStrokeScoreLimit();
                ViewManager.UpdateOtherScoreLimits();
                ViewManager.RestoreStrokeScoreValue();
                ViewManager.RestoreOtherScoreValues();
                ViewManager.RestoreFairwayValue();
            });
        }

        public void SetStrokes(int? strokes)
        {
            // Strokes above 12 are stored as 12.
            ScoreChangeContext.Strokes = ConstrainValue(strokes, StrokesLimit);

            RunOnUiThread(() =>
            {
                ViewManager.UpdateOtherScoreLimits();
                ViewManager.RestoreOtherScoreValues();
            });

            // Writing back the capped values keeps earlier entries within the new limits: putts of
            // 4 become 2 when strokes drop to 3.
            ScoreChangeContext.Putts = Putts;
            ScoreChangeContext.Penalties = Penalties;
        }

        public void SetPutts(int? putts)
        {
            ScoreChangeContext.Putts = ConstrainValue(putts, PuttsLimit);
        }

        public void SetPenalties(int? penalties)
        {
            ScoreChangeContext.Penalties = ConstrainValue(penalties, PenaltiesLimit);
        }

        public void SetFairway(FairwayHit? fairway)
        {
            ScoreChangeContext.Fairway = fairway;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Only an upper cap is applied, so values below 0 pass through unchanged, and a null value
        /// returns the default without being capped.
        /// </summary>
        protected int? ConstrainValue(int? value, int limit, int? @default = null)
        {
            return value.HasValue ? Math.Min(value.Value, limit) : @default;
        }

        #endregion
    }
}
