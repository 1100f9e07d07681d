/*
 * Write-only golfer summary: name, handicap, image URL, selection state, strokes and to-par text.
 */
namespace CyleRa.CoursePlay.Service.Views {
    public interface IGolferSummaryView {

        string GolferName { set; }

        string GolferHandicap { set; }

        string GolferImageUrl { set; }

        bool IsSelected { set; }

        string StrokesText { set; }

        string ToParText { set; }
    }
}
