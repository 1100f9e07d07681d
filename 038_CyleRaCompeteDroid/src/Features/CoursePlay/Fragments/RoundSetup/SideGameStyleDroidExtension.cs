/*
 * Maps a side game template's name to its drawable resource id. The comparison ignores case, so
 * "NASSAU" and "nassau" both return the Nassau image. Names are tested in a fixed chain, and the
 * first match wins. A name with no match returns -1, and a null name throws when Equals is called
 * on it.
 */
using System;
using CyleRa.Compete.Droid.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    public static class SideGameStyleDroidExtension
    {
        public static int GetSideGameImageBg(this SideGameTemplateSummary sideGame)
        {
            // -1 means no image, so callers must check for it before using the value as a resource
            // id.
            var Background = -1;
            if (sideGame.Name.Equals("Pentagon", StringComparison.InvariantCultureIgnoreCase))
            {
                Background = Resource.Drawable.pentagon_img;
            }
            else if (sideGame.Name.Equals("Hexagon", StringComparison.InvariantCultureIgnoreCase))
            {
                Background = Resource.Drawable.hexagon_img;
            }
            else if (sideGame.Name.Equals("Octagon", StringComparison.InvariantCultureIgnoreCase))
            {
                Background = Resource.Drawable.octagon;
            }
            else if (sideGame.Name.Equals("Medalist", StringComparison.InvariantCultureIgnoreCase))
            {
                Background = Resource.Drawable.medalist_img;
            }
            else if (sideGame.Name.Equals("Nassau", StringComparison.InvariantCultureIgnoreCase))
            {
                Background = Resource.Drawable.nassault_img;
            }
            else if (sideGame.Name.Equals("Stableford", StringComparison.InvariantCultureIgnoreCase))
            {

                Background = Resource.Drawable.stablefolrd_img;
            }

            return Background;
        }
    }
}
