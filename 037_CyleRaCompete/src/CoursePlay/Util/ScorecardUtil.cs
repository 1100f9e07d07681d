/*
 * Formats scorecard values as display strings and computes gross and net scores relative to par,
 * giving 0 to par whenever the gross score is zero or less.
 */
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Util;
using CyleRa.Mobile.Models.Enumerations;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.CoursePlay.Util
{
    public class ScorecardUtil
    {
        public static string GetStringValue(int? scoreValue, bool allowNonPositiveScores = false)
        {
            // | binds tighter than &&, so null always returns null, and allowNonPositiveScores
            // lets 0 or negatives through: 0 gives null by default but "0" when allowed.
            if (scoreValue != null && scoreValue > 0 | allowNonPositiveScores)
            {
                return scoreValue.Value.ToString();
            }
            return null;
        }

        public static string GetHcpText(float? handicap)
        {
            if (handicap != null)
            {
                var handy = handicap.Value.ToString();
                if (handicap.Value < 0)
                {
                    // Negative handicaps are shown with a plus sign: -2.5 becomes 2.5 and formats
                    // as "+2.5"; values of zero or more keep the culture's plain ToString.
                    handy = $"{handicap.Value * -1:+#.#;-#.#;0.0}";
                }
                return handy;
            }
            return TextResource.ValuePlaceholder;
        }

        public static string GetToParText(int? toPar)
        {
            if (toPar != null)
            {
                return GetToParText(toPar.Value);
            }
            return TextResource.ValuePlaceholder;
        }

        public static string GetToParText(int toPar)
        {
            if (toPar != 0)
            {
                // The sectioned format adds an explicit sign, so 3 gives "+3" and -2 gives "-2";
                // zero never reaches it and returns "E".
                return $"{toPar:+#;-#;0}";
            }
            return "E";
        }

        public static int GetGrossToPar(int grossScore, int par)
        {
            // Zero or negative gross gives 0 rather than minus par: gross 0 with par 4 gives 0,
            // and gross 5 with par 4 gives 1.
            if (grossScore <= 0)
                return 0;

            return grossScore - par;
        }

        public static int GetNetToPar(int grossScore, int netScore, int par)
        {
            // Gated on the gross score but computed from net: gross 0, net 3, par 4 gives 0; gross
            // 5, net 4, par 4 gives 0.
            if (grossScore <= 0)
                return 0;

            return netScore - par;
        }
    }
}
