using CyleRa.CoursePlay.DataAnalysis;

namespace CyleRa.CoursePlay.Service.DataAnalysis
{
    /// <summary>
    /// Turns the statistics choices into the values the "/dataAnalysis" resource takes.
    /// </summary>
    public interface IDataAnalisysApiConverter
    {
        string GetCompleteRoundTypeString(CompleteRoundType type);

        string GetStatsContextString(StatsContext type);

        string GetStatsFilterString(StatsFilter type);

        string GetStatsScopeString(StatsScope type);
    }
}
