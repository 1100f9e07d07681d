using System.Globalization;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service.RoundScoring;

namespace CyleRa.CoursePlay.Service.Views
{
    /// <summary>
    /// Fills a golfer row of the hole scoring page: name, handicap (only when handicaps count),
    /// strokes on the hole (the not-played text while it has none: the round gives -1) and the score to par of the round so far.
    /// </summary>
    public static class GolferSummaryViewUtil
    {
        public static void SetPlayerUi(IGolferSummaryView view, IGpsRound round, int holeNumber, IPlayer player, bool isHandicapScoring)
        {
            view.GolferName = player.Name;
            view.GolferHandicap = isHandicapScoring ? CoursePlayModuleResource.HandicapLabel(player.Handicap) : null;

            var strokes = round.GetPlayerScores(holeNumber, player.Id)?.Item1;
            view.StrokesText = strokes > 0 ? strokes.Value.ToString(CultureInfo.CurrentCulture) : GpsScoringResource.StrokeNotPlayedValue;
            view.ToParText = ToParText(round.GetToPar(player.Id));
        }

        /// <summary>
        /// Level par reads "E"; over par carries a plus sign, under par a minus sign: 2 gives "+2".
        /// </summary>
        public static string ToParText(int toPar) => toPar == 0 ? "E" : toPar > 0 ? $"+{toPar}" : toPar.ToString(CultureInfo.InvariantCulture);
    }
}
