/*
 * GPS scoring view: setters for hole texts and button labels, plus methods for the hole number and
 * navigation.
 */
namespace CyleRa.CoursePlay.Service.Views {
    public interface IGpsScoringView {

        void SetHoleNumberText(string main, string subText);
        void EnableHoleNavigation(bool enablePreviousHole, bool enableNextHole);

        string HoleParText { set; }
        string HoleHandicapText { set; }
        string EndRoundButtonText { set; }
        string SaveRoundButtonText { set; }
    }
}
