/*
 * Watch scorecard row, adding preformatted par, handicap, yardage and score text plus a score
 * image to the shared score item.
 */
using CyleRa.Compete.Services.CoursePlay.Models;

namespace CyleRa.Compete.WatchApp.CoursePlay.ViewModels
{
    public class ScorecardScoreItem : CyleRa.Compete.CoursePlay.Models.ScorecardScoreItem
    {
        public string HoleParText { get; set; }
        public string HoleHandicapText { get; set; }
        public string HoleYardsText { get; set; }
        public string HoleScoreText { get; set; }
        public ScoreImage HoleScoreImage { get; set; }
    }
}
