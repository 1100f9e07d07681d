using CyleRa.CoursePlay.Service.RoundScoring;

namespace CyleRa.CoursePlay.Service.Views
{
    /// <summary>
    /// Shows the selected hole of the round: its number out of the count, par, handicap, and the
    /// previous and next buttons where a hole lies that way.
    /// </summary>
    public static class GpsScoringViewUtil
    {
        public static void UpdateHoleUi(IGpsScoringView view, IGpsRound round)
        {
            var holeNumber = round.HoleNumberSelected;
            view.SetHoleNumberText(GpsScoringResource.HoleNumber(holeNumber), GpsScoringResource.HoleOfCount(round.HoleCount));
            view.HoleParText = GpsScoringResource.Par(round.HolePar);
            view.HoleHandicapText = GpsScoringResource.Handicap(round.HoleHandicap);
            view.EnableHoleNavigation(holeNumber > 1, holeNumber < round.HoleCount);
        }
    }
}
