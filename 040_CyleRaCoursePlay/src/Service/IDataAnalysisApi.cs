using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.CoursePlay.DataAnalysis;

namespace CyleRa.CoursePlay.Service
{
    /// <summary>
    /// The scoring backend's "/dataAnalysis" statistics; the string arguments are the wire values
    /// of IDataAnalisysApiConverter.
    /// </summary>
    public interface IDataAnalysisApi
    {
        Task<StatsSummary> GetStatsSummaryAsync(string filter, string roundType);

        Task<AdvancedStatsBase<IList<ChartOverviewDetail>>> GetStrokesAnalysisAsync(string filter, string scope, string context, string roundType);

        Task<AdvancedStatsBase<IList<ChartOverviewDetail>>> GetScoringAnalysisAsync(string filter, string scope, string context, string roundType);

        Task<AdvancedStatsBase<IList<GreenOverviewDetail>>> GetGreenAnalysisAsync(string filter, string scope, string context, string roundType);

        Task<AdvancedStatsBase<IList<AccuracyOverviewDetail>>> GetGreenAccuracyAnalysisAsync(string filter, string scope, string context, string roundType);

        Task<AdvancedStatsBase<IList<AccuracyOverviewDetail>>> GetFairwayAccuracyAnalysisAsync(string filter, string scope, string context, string roundType);

        Task<AdvancedStatsBase<IList<HazardOverviewDetail>>> GetHazardAnalysisAsync(string filter, string scope, string context, string roundType);
    }
}
