/*
 * An untitled stat row whose items are integer-valued stat entries.
 */
namespace CyleRa.Compete.Features.CoursePlay.Models.Stats
{
    public class StatsItemScoreAverageRow : StatsRowItems<StatsItemValue<int>>
    {
        public StatsItemScoreAverageRow()
            : base(string.Empty)
        { }
    }
}
