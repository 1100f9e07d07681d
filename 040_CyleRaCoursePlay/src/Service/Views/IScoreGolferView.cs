/*
 * Write-only score-entry view for one golfer; score choices arrive as an ordered list of titles.
 */
using System.Collections.Generic;

namespace CyleRa.CoursePlay.Service.Views {
    public interface IScoreGolferView {

        string GolferName { set; }

        string HoleText { set; }

        string ParText { set; }

        string HandicapText { set; }

        IList<string> ScoreTitles { set; }

        string CancelActionText { set; }

        string ScoreActionText { set; }
    }
}
