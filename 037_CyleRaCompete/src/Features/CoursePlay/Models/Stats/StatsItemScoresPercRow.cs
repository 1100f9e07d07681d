/*
 * An untitled stat row whose items are double values, each carrying its own colour.
 */
namespace CyleRa.Compete.Features.CoursePlay.Models.Stats
{
    public class StatsItemScoresPercRow : StatsRowItems<StatsItemColorValue<double>>
    {
        public StatsItemScoresPercRow()
            : base(string.Empty)
        { }
    }
}
