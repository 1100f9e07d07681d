/*
 * Display helpers for side-game templates: a bulleted list of stage names and a category label.
 */
using System.Linq;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SideGame;

namespace CyleRa.Compete.CoursePlay.Util
{
    public static class SideGameTemplateUtil
    {
        public static string GetStageDetails(this SideGameTemplateVariantSummary sideGameVariant)
        {
            // Stages are sorted by dictionary key, not by name, then bulleted: keys 2 "Back" and 1
            // "Front" give "• Front\n• Back". A null variant or null StageNames leaves stages
            // null.
            var stages = sideGameVariant?.StageNames?.Keys.ToList().OrderBy(x => x).Select(x => $"• {sideGameVariant.StageNames[x]}")
                .ToList();
            return stages == null ? string.Empty : string.Join("\n", stages);
        }

        public static string GetCategoryName(this SideGameCategory sideGameCategory)
        {
            switch (sideGameCategory)
            {
                case SideGameCategory.Traditional:
                    return "Traditional";

                case SideGameCategory.Compete:
                    return "Compete";
                // Any category other than Traditional or Compete is labelled "Other" rather than
                // null.
                default:
                    return "Other";
            }
        }
    }
}
