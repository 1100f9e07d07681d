using System.Collections.Generic;
using System.Linq;
using CyleRa.CoursePlay.Scoring.Score;
using CyleRa.CoursePlay.Service.SponsorCofigs;
using CyleRa.CoursePlay.XForm;
using CyleRa.Mobile.ImageService;
using Xamarin.Forms;
using Xamarin.Forms.Platform;
using Xunit;

namespace Tests.CoursePlay
{
    public class ScorecardBuilderTests
    {
        class Sponsors : ICoursePlaySponsorConfigService
        {
            static Dictionary<string, string> Three(string prefix) => new Dictionary<string, string> { ["1"] = prefix + "1", ["2"] = prefix + "2", ["3"] = prefix + "3" };
            public bool IsHeaderSponsorEnabled => false;
            public string HeaderSponsorUrlWhite => "http://localhost/white.png";
            public bool IsCarouselSponsorEnabled => false;
            public Dictionary<string, string> ImagesDestinationUrl => Three("http://localhost/go/");
            public Dictionary<string, string> ImagesUrl => Three("http://localhost/banner");
            public Dictionary<string, string> ImagesNameDict => Three("banner");
            public bool IsHeaderStatsEnabled => false;
            public string GolfBallUrl => null;
            public string HeaderSponsorUrlBlack => null;
        }

        class GolferImages : IGolferImageService
        {
            public string GolferId { get; set; }
            public string GetGolferImageUrl() => null;
        }

        static IEnumerable<Element> All(Element element) =>
            new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(All));

        static IEnumerable<string> Texts(Element element) => All(element).OfType<Label>().Select(l => l.Text);

        static string Cell(Grid grid, int row, int column) =>
            string.Join("|", grid.Children.Where(c => Grid.GetRow(c) == row && Grid.GetColumn(c) == column).SelectMany(Texts));

        [Fact]
        public void StrokePlayScorecardPageShowsHolesParsAndEachPlayersScores()
        {
            FormsPlatform.Init();
            var game = new StrokePlayGame();
            game.Initialize(RoundGameTests.NineHoles(), new List<IPlayer> { RoundGameTests.P(1, 9), RoundGameTests.P(2) }, RoundGameTests.Slope(), new StatTracking(), true, null);
            RoundGameTests.Play(game, 1, 5, 4, 6, 5, 5, 4, 6, 5, 5);
            RoundGameTests.Play(game, 2, 4, 3);

            var app = new ScorecardDetailApp(game.GetScorecard(), () => new GolferImages(), new Sponsors(), null);
            var page = Assert.IsType<StrokePlayScorecardDetailsXFormPage>(app.Page);
            page.Initialize();
            var grid = All(page).OfType<Grid>().Single();

            Assert.Equal(12 * 5, grid.Children.Count);
            Assert.Equal("HOLES", Cell(grid, 0, 0));
            Assert.Equal("3", Cell(grid, 0, 4));
            Assert.Equal("TOT", Cell(grid, 0, 11));
            Assert.Equal("5", Cell(grid, 1, 4));
            Assert.Equal("36", Cell(grid, 1, 11));
            Assert.Equal("P1|HCP: 9.0", Cell(grid, 3, 0));
            Assert.Equal("5|•|6", Cell(grid, 3, 4)); // net, strokes given, gross
            Assert.Equal("36|45", Cell(grid, 3, 11));
            Assert.Equal("P2", Cell(grid, 4, 0));
            Assert.Equal("3", Cell(grid, 4, 3));
            Assert.Equal("7", Cell(grid, 4, 11));
        }
    }
}
