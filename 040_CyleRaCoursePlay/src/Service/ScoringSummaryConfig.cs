using System;
using CyleRa.CoursePlay.Scoring;

namespace CyleRa.CoursePlay.Service
{
    /// <summary>
    /// The explanation (HTML) of each scoring format, as the app configuration sets it, and the
    /// name of the format a round is scored in unless another is chosen. A format without a text
    /// has none to show.
    /// </summary>
    public static class ScoringSummaryConfig
    {
        public static string DefaultScoring = ScoringType.GetDisplayName(ScoringTypeEnum.StrokePlay);

        public static string StrokePlay;
        public static string MatchPlay;
        public static string TeamFourBall;
        public static string TeamFoursome;
        public static string TeamGreensome;
        public static string IndividualSkins;
        public static string TeamSkins;
        public static string StandardStableford;
        public static string ModifiedStableford;

        public static Func<ScoringTypeEnum, string> GetScoringSummary = type =>
        {
            switch (type)
            {
                case ScoringTypeEnum.StrokePlay: return StrokePlay;
                case ScoringTypeEnum.MatchPlay: return MatchPlay;
                case ScoringTypeEnum.TeamFourball: return TeamFourBall;
                case ScoringTypeEnum.TeamFoursome: return TeamFoursome;
                case ScoringTypeEnum.TeamGreensome: return TeamGreensome;
                case ScoringTypeEnum.IndividualSkins: return IndividualSkins;
                case ScoringTypeEnum.TeamSkins: return TeamSkins;
                case ScoringTypeEnum.StandardStableford: return StandardStableford;
                case ScoringTypeEnum.ModifiedStableford: return ModifiedStableford;
                default: return null;
            }
        };
    }
}
