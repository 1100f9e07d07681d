using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.CoursePlay.DataAnalysis;
using CyleRa.CoursePlay.Service.Account.Service;

namespace CyleRa.CoursePlay.Service.DataAnalysis
{
    /// <summary>
    /// The score kinds of the scoring row, in the order the row shows them.
    /// </summary>
    public enum ScoreValueType
    {
        Eagle,
        Birdie,
        Par,
        Bogey,
        DoubleBogey,
        TripleBogey
    }

    public enum StrokeValueType
    {
        Par3,
        Par4,
        Par5,
        Front9,
        Back9
    }

    public enum FairwaysType
    {
        Left,
        Hit,
        Right,
        Short,
        Long
    }

    public enum ShortGameType
    {
        PuttsPerRound,
        PuttsPerHole,
        UpAndDowns,
        SandSavePercentage
    }

    public enum HazardsType
    {
        PenaltiesPerRound,
        Par3Penalties,
        Par4Penalties,
        Par5Penalties,
        Bunkers
    }

    public class LabelValue<T, V>
    {
        public T Type { get; set; }
        public string Label { get; set; }
        public V Value { get; set; }
    }

    public abstract class SummaryBaseItem
    {
        public string Title { get; set; }
    }

    /// <summary>
    /// The nine/eighteen holes switch at the top of the statistics.
    /// </summary>
    public class SummaryHeader : SummaryBaseItem
    {
        public string NineHolesBtnText { get; set; }
        public string EighteenHolesBtnText { get; set; }
        public Action NineBtnClick { get; set; }
        public Action EighteenBtnClick { get; set; }
    }

    public class SummaryScoresItem : SummaryBaseItem
    {
        public double BestScore { get; set; }
        public double AverageScore { get; set; }
        public double WorstScore { get; set; }

        /// <summary>
        /// Percent of holes per score kind, eagle first, triple bogey last.
        /// </summary>
        public IList<LabelValue<ScoreValueType, double>> Items { get; set; }
    }

    public class SummaryItem<T, V> : SummaryBaseItem
    {
        public IList<LabelValue<T, V>> Items { get; set; }

        /// <summary>
        /// No scored round holds this category; the row shows NoDataMessage instead.
        /// </summary>
        public bool EmptyData { get; set; }
        public string NoDataMessage { get; set; }
    }

    /// <summary>
    /// The statistics screen as its view model drives it.
    /// </summary>
    public interface IDataAnalysisViewManager
    {
        void RunOnUiThread(Action action);
        void OnRefresh(IList<SummaryBaseItem> items);
        void OnInitialized();
        void RequireAuthentication(string title, string message, string action);
        void OnError(Exception ex);
        void IsBusy(bool busy);
        void UpdateHoleSelection(bool isEighteen);
    }

    /// <summary>
    /// The signed-in golfer's statistics over all scored rounds of nine or eighteen holes: scoring,
    /// average strokes, fairways, short game and hazards.
    /// </summary>
    public class DataAnalysisViewModel
    {
        private readonly IDataAnalysisApi dataAnalysisApi;
        private readonly IGpsAccountService gpsAccountService;
        private readonly IDataAnalisysApiConverter converter;
        private readonly IDataAnalysisViewManager viewManager;
        private bool initialized;

        protected DataAnalysisViewModel(IDataAnalysisApi dataAnalysisApi, IGpsAccountService gpsAccountService,
            IDataAnalisysApiConverter converter, IDataAnalysisViewManager viewManager)
        {
            this.dataAnalysisApi = dataAnalysisApi ?? throw new ArgumentNullException(nameof(dataAnalysisApi));
            this.gpsAccountService = gpsAccountService ?? throw new ArgumentNullException(nameof(gpsAccountService));
            this.converter = converter ?? throw new ArgumentNullException(nameof(converter));
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        public static DataAnalysisViewModel NewInstance(IDataAnalysisApi dataAnalysisApi, IGpsAccountService gpsAccountService,
            IDataAnalisysApiConverter converter, IDataAnalysisViewManager viewManager)
            => new DataAnalysisViewModel(dataAnalysisApi, gpsAccountService, converter, viewManager);

        public async void LoadSummary(bool isEighteen) => await LoadSummaryAsync(isEighteen);

        public async Task LoadSummaryAsync(bool isEighteen)
        {
            OnUi(() => viewManager.IsBusy(true));
            try
            {
                var user = await gpsAccountService.GetScoringUserAsync();
                if (user?.Id == null)
                {
                    OnUi(() => viewManager.RequireAuthentication(GpsText.LoginToViewStatisticsTitle, GpsText.LoginToViewStatisticsMessage,
                        GpsText.LoginToViewStatisticsAction));
                    return;
                }

                var filter = converter.GetStatsFilterString(new StatsFilter(user.Id.Value));
                var roundType = converter.GetCompleteRoundTypeString(isEighteen ? CompleteRoundType.Holes18 : CompleteRoundType.Holes9);
                var scope = converter.GetStatsScopeString(StatsScope.AllTime);
                var context = converter.GetStatsContextString(StatsContext.AllHoles);

                var summaryTask = dataAnalysisApi.GetStatsSummaryAsync(filter, roundType);
                var scoringTask = dataAnalysisApi.GetScoringAnalysisAsync(filter, scope, context, roundType);
                var fairwaysTask = dataAnalysisApi.GetFairwayAccuracyAnalysisAsync(filter, scope, context, roundType);
                var greenTask = dataAnalysisApi.GetGreenAnalysisAsync(filter, scope, context, roundType);
                var hazardTask = dataAnalysisApi.GetHazardAnalysisAsync(filter, scope, context, roundType);
                await Task.WhenAll(summaryTask, scoringTask, fairwaysTask, greenTask, hazardTask);

                var rows = GetRows(summaryTask.Result, scoringTask.Result?.Data, fairwaysTask.Result?.Data, greenTask.Result?.Data, hazardTask.Result?.Data);
                OnUi(() =>
                {
                    viewManager.OnRefresh(rows);
                    if (!initialized)
                    {
                        initialized = true;
                        viewManager.OnInitialized();
                    }
                });
            }
            catch (Exception ex)
            {
                OnUi(() => viewManager.OnError(ex));
            }
            finally
            {
                OnUi(() => viewManager.IsBusy(false));
            }
        }

        private void OnUi(Action action) => viewManager.RunOnUiThread(action);

        private IList<SummaryBaseItem> GetRows(StatsSummary summary, IList<ChartOverviewDetail> scoring, IList<AccuracyOverviewDetail> fairways,
            IList<GreenOverviewDetail> green, IList<HazardOverviewDetail> hazard)
        {
            // The service answers one entry a year; all time is their sum, averages weighted by
            // each year's rounds.
            scoring = scoring ?? new List<ChartOverviewDetail>();
            fairways = fairways ?? new List<AccuracyOverviewDetail>();
            green = green ?? new List<GreenOverviewDetail>();
            hazard = hazard ?? new List<HazardOverviewDetail>();
            var scoringSummary = summary?.OverallSummary?.ScoringSummary ?? summary?.ScopeSummary?.ScoringSummary ?? new ScoringSummary();
            var strokeSummary = summary?.OverallSummary?.StrokeSummary ?? summary?.ScopeSummary?.StrokeSummary ?? new StrokeSummary();
            var scoredRounds = scoring.Sum(s => s.NumberOfRounds);
            var scored = scoring.Where(s => s.NumberOfRounds > 0).ToList();

            var rows = new List<SummaryBaseItem>
            {
                new SummaryHeader
                {
                    NineHolesBtnText = GpsText.NineHoles,
                    EighteenHolesBtnText = GpsText.EighteenHoles,
                    NineBtnClick = () => viewManager.UpdateHoleSelection(false),
                    EighteenBtnClick = () => viewManager.UpdateHoleSelection(true),
                },
                new SummaryScoresItem
                {
                    Title = GpsText.ScoringTitle,
                    BestScore = scored.Count > 0 ? scored.Min(s => s.Low) : 0,
                    AverageScore = Round(scoringSummary.AverageScore),
                    WorstScore = scored.Count > 0 ? scored.Max(s => s.High) : 0,
                    Items = new List<LabelValue<ScoreValueType, double>>
                    {
                        Value(ScoreValueType.Eagle, GpsText.Eagle, scoringSummary.EaglePercentage),
                        Value(ScoreValueType.Birdie, GpsText.Birdie, scoringSummary.BirdiePercentage),
                        Value(ScoreValueType.Par, GpsText.Par, scoringSummary.ParPercentage),
                        Value(ScoreValueType.Bogey, GpsText.Bogey, scoringSummary.BogeyPercentage),
                        Value(ScoreValueType.DoubleBogey, GpsText.DoubleBogey, scoringSummary.DoubleBogeyPercentage),
                        Value(ScoreValueType.TripleBogey, GpsText.TripleBogey, scoringSummary.TripleBogeyPercentage),
                    },
                },
                Item(GpsText.StrokesTitle, scoredRounds,
                    Value(StrokeValueType.Par3, GpsText.Par3, strokeSummary.Par3Average),
                    Value(StrokeValueType.Par4, GpsText.Par4, strokeSummary.Par4Average),
                    Value(StrokeValueType.Par5, GpsText.Par5, strokeSummary.Par5Average),
                    Value(StrokeValueType.Front9, GpsText.Front9, strokeSummary.Front9Average),
                    Value(StrokeValueType.Back9, GpsText.Back9, strokeSummary.Back9Average)),
                Item(GpsText.FairwaysTitle, fairways.Sum(f => f.NumberOfRounds),
                    Value(FairwaysType.Left, GpsText.FairwayLeft, Weighted(fairways, f => f.NumberOfRounds, f => f.LeftPercentage)),
                    Value(FairwaysType.Hit, GpsText.FairwayHit, Weighted(fairways, f => f.NumberOfRounds, f => f.HitPercentage)),
                    Value(FairwaysType.Right, GpsText.FairwayRight, Weighted(fairways, f => f.NumberOfRounds, f => f.RightPercentage)),
                    Value(FairwaysType.Short, GpsText.FairwayShort, Weighted(fairways, f => f.NumberOfRounds, f => f.ShortPercentage)),
                    Value(FairwaysType.Long, GpsText.FairwayLong, Weighted(fairways, f => f.NumberOfRounds, f => f.LongPercentage))),
                Item(GpsText.ShortGameTitle, green.Sum(g => g.NumberOfRounds),
                    Value(ShortGameType.PuttsPerRound, GpsText.PuttsPerRound, Weighted(green, g => g.NumberOfRounds, g => g.PuttingAveragePerRound)),
                    Value(ShortGameType.PuttsPerHole, GpsText.PuttsPerHole, Weighted(green, g => g.NumberOfRounds, g => g.PuttingAveragePerHole)),
                    Value(ShortGameType.UpAndDowns, GpsText.UpAndDowns, Percent(green.Sum(g => g.NumberOfParSaves), green.Sum(g => g.NumberOfHoleSummaries))),
                    Value(ShortGameType.SandSavePercentage, GpsText.SandSaves, Percent(hazard.Sum(h => h.NumberOfSandSaves), hazard.Sum(h => h.NumberOfHazardSummaries)))),
                Item(GpsText.HazardsTitle, hazard.Sum(h => h.NumberOfRounds),
                    Value(HazardsType.PenaltiesPerRound, GpsText.PenaltiesPerRound, Weighted(hazard, h => h.NumberOfRounds, h => h.PenaltiesAveragePerRound)),
                    Value(HazardsType.Par3Penalties, GpsText.PenaltiesPar3, Weighted(hazard, h => h.NumberOfRounds, h => h.PenaltiesAveragePar3Holes)),
                    Value(HazardsType.Par4Penalties, GpsText.PenaltiesPar4, Weighted(hazard, h => h.NumberOfRounds, h => h.PenaltiesAveragePar4Holes)),
                    Value(HazardsType.Par5Penalties, GpsText.PenaltiesPar5, Weighted(hazard, h => h.NumberOfRounds, h => h.PenaltiesAveragePar5Holes)),
                    Value(HazardsType.Bunkers, GpsText.Bunkers, Weighted(hazard, h => h.NumberOfRounds, h => h.BunkersAverage))),
            };
            return rows;
        }

        private static SummaryItem<T, double> Item<T>(string title, int rounds, params LabelValue<T, double>[] values)
            => new SummaryItem<T, double> { Title = title, Items = values, EmptyData = rounds <= 0, NoDataMessage = GpsText.NoStatisticsYet };

        private static LabelValue<T, double> Value<T>(T type, string label, double value)
            => new LabelValue<T, double> { Type = type, Label = label, Value = Round(value) };

        private static double Weighted<T>(IList<T> years, Func<T, int> rounds, Func<T, float> value)
        {
            var total = years.Sum(rounds);
            return total > 0 ? years.Sum(y => rounds(y) * (double)value(y)) / total : 0;
        }

        private static double Percent(int count, int of) => of > 0 ? 100.0 * count / of : 0;

        private static double Round(double value) => Math.Round(value, 1, MidpointRounding.AwayFromZero);
    }
}
