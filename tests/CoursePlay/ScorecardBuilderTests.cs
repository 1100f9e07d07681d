using System.Collections.Generic;
using System.Linq;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.XForm;
using Xamarin.Forms;
using Xamarin.Forms.Platform;
using Xunit;

namespace Tests.CoursePlay
{
    public class ScorecardBuilderTests
    {
        static IEnumerable<string> Texts(Element element)
        {
            if (element is Label label)
                yield return label.Text;
            foreach (var child in ((IElementController)element).LogicalChildren)
                foreach (var text in Texts(child))
                    yield return text;
        }

        static string Cell(Grid grid, int row, int column) =>
            string.Join("|", grid.Children.Where(c => Grid.GetRow(c) == row && Grid.GetColumn(c) == column).SelectMany(Texts));

        [Fact]
        public void StrokePlayScorecardPageShowsHolesParsAndEachPlayersScores()
        {
            FormsPlatform.Init();
            var game = new StrokePlayGame();
            game.Initialize(RoundGameTests.NineHoles(), new List<IPlayer> { RoundGameTests.P(1, 9) }, RoundGameTests.Slope(), new StatTracking(), true, null);
            RoundGameTests.Play(game, 1, 5, 4, 6, 5, 5, 4, 6, 5, 5);
            var card = (PlayerScorecard)game.GetScorecard();
            var scoring = card.GameScoring[0];

            // The page's layout for a nine-hole card: name, gross/net, nine holes, total.
            var grid = new ScorecardBuilder { HoleCount = 9 }
                .InitializeGrid(4, 12)
                .AddRoundHolesRow(0)
                .AddRoundParHcpRow(1, XFormText.Par, n => card.Holes[n - 1].HolePar.ToString(), "", "", card.GetTotalPars().ToString())
                .AddRoundParHcpRow(2, XFormText.Hcp, n => card.Holes[n - 1].HoleHandicap.ToString())
                .AddPlayerRow(3, new Image(), scoring.Player.Name, true, "9", "", "", scoring.TotalGross.ToString(), "", "", scoring.TotalNet.ToString(),
                    n => scoring.HolesScoring[n - 1].GrossScore.ToString(), n => scoring.HolesScoring[n - 1].NetScore.ToString(),
                    n => XFormImages.None, n => scoring.HolesScoring[n - 1].StrokeDiff.ToString(), c => new string('•', c))
                .Build();

            Assert.Equal(48, grid.Children.Count);
            Assert.Equal("HOLES", Cell(grid, 0, 0));
            Assert.Equal("3", Cell(grid, 0, 4));
            Assert.Equal("TOT", Cell(grid, 0, 11));
            Assert.Equal("36", Cell(grid, 1, 11));
            Assert.Equal("5", Cell(grid, 1, 4));
            Assert.Equal("P1|9", Cell(grid, 3, 0));
            Assert.Equal("5|1|6", Cell(grid, 3, 4)); // net, strokes given, gross
            Assert.Equal("36|45", Cell(grid, 3, 11));
        }
    }
}
