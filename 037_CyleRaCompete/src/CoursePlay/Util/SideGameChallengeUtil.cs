/*
 * Extension methods giving a fixed English name and description for a side-game challenge type;
 * any value other than Round or Custom gets null from both, so callers must handle a missing
 * label.
 */
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.CoursePlay.Util
{
    public static class SideGameChallengeUtil
    {
        /// <summary>
        /// Round gives "Round Challenge", Custom gives "Custom Challenge", and any other value
        /// gives null.
        /// </summary>
        public static string GetName(this SideGameChallengeType challengeType)
        {
            switch (challengeType)
            {
                case SideGameChallengeType.Round:
                    return "Round Challenge";

                case SideGameChallengeType.Custom:
                    return "Custom Challenge";

                default:
                    return null;
            }
        }

        /// <summary>
        /// Same two cases as GetName; any other value gives null here too.
        /// </summary>
        public static string GetDescription(this SideGameChallengeType challengeType)
        {
            switch (challengeType)
            {
                case SideGameChallengeType.Round:
                    return "You can add a Challenge to the following Games.";

                case SideGameChallengeType.Custom:
                    return "Add to the thrill with one-off Challenges like Closest to the Pin.";

                default:
                    return null;
            }
        }
    }
}
