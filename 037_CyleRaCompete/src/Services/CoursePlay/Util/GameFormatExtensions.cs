using System.Globalization;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Services.CoursePlay.Util
{
    public static class GameFormatExtensions
    {
        /// <summary>
        /// The format's display name; a value without a name gives an empty string.
        /// </summary>
        public static string GetName(this GameFormat gameFormat)
        {
            switch (gameFormat)
            {
                case GameFormat.StrokePlay:
                    return "Stroke Play";
                case GameFormat.MatchPlay:
                    return "Match Play";
                case GameFormat.Points:
                    return "Stableford";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The name with the share of handicap the format applies: "Stroke Play (80% Handicap)".
        /// </summary>
        public static string GetNameFormatted(this GameFormat gameFormat, float? handicapPercentage)
        {
            var name = gameFormat.GetName();
            if (handicapPercentage == null) return name;

            return string.Format(CultureInfo.CurrentCulture, "{0} ({1:0.#}% Handicap)", name, handicapPercentage.Value);
        }

        /// <summary>
        /// How a scorecard of the format is kept: Stableford counts points, every other format
        /// strokes.
        /// </summary>
        public static ScoringFormat GetScoringFormat(this GameFormat gameFormat)
        {
            return gameFormat == GameFormat.Points ? ScoringFormat.Stableford : ScoringFormat.Stroke;
        }
    }
}
