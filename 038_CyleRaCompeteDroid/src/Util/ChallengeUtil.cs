/*
 * Maps a side-game challenge type to its drawable. SkinsDotCom and every type without its own case
 * share the dot-com image; only SkinsOriginal has a separate one.
 */
using CyleRa.Compete.CoursePlay.Models;

namespace CyleRa.Compete.Droid.Util
{
    public static class ChallengeUtil
    {
        public static int GetImageResource(this SideGameChallengeType challengeType)
        {
            switch (challengeType)
            {
                case SideGameChallengeType.SkinsOriginal:
                    return Resource.Drawable.side_game_skins_original;
                case SideGameChallengeType.SkinsDotCom:
                    return Resource.Drawable.side_game_dot_com;
                // A challenge type added later shows the dot-com image until it is given a case
                // here.
                default:
                    return Resource.Drawable.side_game_dot_com;
            }
        }
    }
}
