/*
 * Refit client for the data analysis endpoints, with one GET per kind of stats breakdown. Every
 * argument is a string sent as a query parameter named by AliasAs, so enum choices must be turned
 * into text before the call. The attributed methods hide the IDataAnalysisApi members with new,
 * and the explicit members at the end forward each base call to them, so either view of the
 * interface reaches the same request.
 */
namespace CyleRa.CoursePlay.Service.Refit
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using CyleRa.CoursePlay.DataAnalysis;
    using global::Refit;

    /// <summary>
    /// Every request gets a JSON Accept header plus the header named by
    /// ScoringSignatureHeaderConst.
    /// </summary>
    [Headers("Accept: application/json", ScoringSignatureHeaderConst.ScoringSignatureHeader)]
    [ScoringSignatureHeaderAttribute]
    public interface IDataAnalysisApiRefit : IDataAnalysisApi
    {
        /// <summary>
        /// None of the parameters appear in the route, so a call with "a" and "b" goes to
        /// /dataAnalysis/?filter=a&amp;roundType=b.
        /// </summary>
        [Get("/dataAnalysis/")]
        new Task<StatsSummary> GetStatsSummaryAsync(
            [AliasAs("filter")] string filter, 
            [AliasAs("roundType")] string roundType);

        /// <summary>
        /// The detailed calls add scope and context to the summary's filter and roundType; the text
        /// for each can come from the matching IDataAnalisysApiConverter method.
        /// </summary>
        [Get("/dataAnalysis/strokes")]
        new Task<AdvancedStatsBase<IList<ChartOverviewDetail>>> GetStrokesAnalysisAsync(
            [AliasAs("filter")] string filter, 
            [AliasAs("scope")] string scope, 
            [AliasAs("context")] string context, 
            [AliasAs("roundType")] string roundType);

        /// <summary>
        /// Returns the same ChartOverviewDetail list type as strokes, so only the route tells the
        /// two results apart.
        /// </summary>
        [Get("/dataAnalysis/scoring")]
        new Task<AdvancedStatsBase<IList<ChartOverviewDetail>>> GetScoringAnalysisAsync(
            [AliasAs("filter")] string filter, 
            [AliasAs("scope")] string scope, 
            [AliasAs("context")] string context, 
            [AliasAs("roundType")] string roundType);

        [Get("/dataAnalysis/green")]
        new Task<AdvancedStatsBase<IList<GreenOverviewDetail>>> GetGreenAnalysisAsync(
            [AliasAs("filter")] string filter, 
            [AliasAs("scope")] string scope, 
            [AliasAs("context")] string context, 
            [AliasAs("roundType")] string roundType);

        /// <summary>
        /// Green and fairway accuracy share AccuracyOverviewDetail and the same four query
        /// parameters; they differ only in path.
        /// </summary>
        [Get("/dataAnalysis/greenaccuracy")]
        new Task<AdvancedStatsBase<IList<AccuracyOverviewDetail>>> GetGreenAccuracyAnalysisAsync(
            [AliasAs("filter")] string filter, 
            [AliasAs("scope")] string scope, 
            [AliasAs("context")] string context, 
            [AliasAs("roundType")] string roundType);

        [Get("/dataAnalysis/fairwayaccuracy")]
        new Task<AdvancedStatsBase<IList<AccuracyOverviewDetail>>> GetFairwayAccuracyAnalysisAsync(
            [AliasAs("filter")] string filter, 
            [AliasAs("scope")] string scope, 
            [AliasAs("context")] string context, 
            [AliasAs("roundType")] string roundType);

        /// <summary>
        /// Hazard results use their own HazardOverviewDetail element type.
        /// </summary>
        [Get("/dataAnalysis/hazard")]
        new Task<AdvancedStatsBase<IList<HazardOverviewDetail>>> GetHazardAnalysisAsync(
            [AliasAs("filter")] string filter,
            [AliasAs("scope")] string scope,
            [AliasAs("context")] string context,
            [AliasAs("roundType")] string roundType);

        // Calls through IDataAnalysisApi go to the requests above.
        Task<StatsSummary> IDataAnalysisApi.GetStatsSummaryAsync(string filter, string roundType) => GetStatsSummaryAsync(filter, roundType);
        /// <summary>
        /// Forwarding is positional, so filter, scope, context and roundType must keep the same
        /// order in both declarations.
        /// </summary>
        Task<AdvancedStatsBase<IList<ChartOverviewDetail>>> IDataAnalysisApi.GetStrokesAnalysisAsync(string filter, string scope, string context, string roundType) => GetStrokesAnalysisAsync(filter, scope, context, roundType);
        Task<AdvancedStatsBase<IList<ChartOverviewDetail>>> IDataAnalysisApi.GetScoringAnalysisAsync(string filter, string scope, string context, string roundType) => GetScoringAnalysisAsync(filter, scope, context, roundType);
        Task<AdvancedStatsBase<IList<GreenOverviewDetail>>> IDataAnalysisApi.GetGreenAnalysisAsync(string filter, string scope, string context, string roundType) => GetGreenAnalysisAsync(filter, scope, context, roundType);
        Task<AdvancedStatsBase<IList<AccuracyOverviewDetail>>> IDataAnalysisApi.GetGreenAccuracyAnalysisAsync(string filter, string scope, string context, string roundType) => GetGreenAccuracyAnalysisAsync(filter, scope, context, roundType);
        Task<AdvancedStatsBase<IList<AccuracyOverviewDetail>>> IDataAnalysisApi.GetFairwayAccuracyAnalysisAsync(string filter, string scope, string context, string roundType) => GetFairwayAccuracyAnalysisAsync(filter, scope, context, roundType);
        Task<AdvancedStatsBase<IList<HazardOverviewDetail>>> IDataAnalysisApi.GetHazardAnalysisAsync(string filter, string scope, string context, string roundType) => GetHazardAnalysisAsync(filter, scope, context, roundType);
    }
}
