/*
 * Write-only scorecard row; the date appears both whole and split into parts, with a visibility
 * flag.
 */
namespace CyleRa.CoursePlay.Service.Views {
    public interface IScorecardItemView {

        string DateText { set; }

        string CourseNameText { set; }

        string ScoringTypeText { set; }

        string ScoreText { set; }

        string DayNameText { set; }

        string DayNumberText { set; }

        string MonthNameText { set; }

        bool DateVisibility { set; }
    }
}
