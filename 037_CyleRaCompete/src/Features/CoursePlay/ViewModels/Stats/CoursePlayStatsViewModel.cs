/*
 * Loads the signed-in player's round statistics and turns them into an ordered list of stats items
 * for the view. Load starts LoadAsync on a pool thread; it checks authentication, then takes the
 * by-round path when a round id was given and otherwise fetches the lifetime summary. Everything
 * sent to the view manager (the list, the sign-in prompt, history navigation) is marshalled
 * through RunOnUiThread. The summary path builds a Scores section and a Breakdown section from a
 * single response, and each builder falls back to zeros on a null response, which render as "-" or
 * "0%".
 */
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Bootstrapping;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Features.CoursePlay.Models.Stats;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using Xamarin.Essentials;

namespace CyleRa.Compete.Features.CoursePlay.ViewModels.Stats
{
	public class CoursePlayStatsViewModel : BaseViewModel, IDisposable
	{
		/// <summary>
		/// chartColors and chartLabels are indexed like the values built in
		/// GetScoreChartPercentage, one entry per bucket in the order birdie or better, par, bogey,
		/// double or worse.
		/// </summary>
		protected Color[] chartColors;
		protected String[] chartLabels;
		/// <summary>
		/// GetBreakdownAvg replaces avgLabels with a four-entry set for nine-hole rounds.
		/// </summary>
		protected String[] avgLabels;
		protected String[] accuracyLabels;
		protected String[] shortGameLabels;

		/// <summary>
		/// Null when the base view manager does not implement ICoursePlayStatsViewManager, since
		/// this is an as-cast.
		/// </summary>
		protected ICoursePlayStatsViewManager ViewManager { get => BaseViewManager as ICoursePlayStatsViewManager; }
		protected IAuthenticationService AuthService { get; }
		protected IPlayerRoundStatsService StatsService { get; }
		/// <summary>
		/// RoundType and PlayerRoundId are each set by only one constructor overload; the other
		/// stays at its default, which is null for PlayerRoundId.
		/// </summary>
		protected RoundType RoundType { get; }
		protected Int32? PlayerRoundId { get; }

		public CoursePlayStatsViewModel(ICoursePlayStatsViewManager viewManager, IAuthenticationService authService, IPlayerRoundStatsService statsService) : base(viewManager)
		{
			AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
			StatsService = statsService ?? throw new ArgumentNullException(nameof(statsService));

			this.chartColors = new Color[] { ColorConverters.FromHex("#41A400"), ColorConverters.FromHex("#C70039"), ColorConverters.FromHex("#FEA500"), ColorConverters.FromHex("#008CC5"), };
			this.chartLabels = new string[] { "Birdie or Better", "Par", "Bogey", "Double or Worse", };
			// Five labels fit the eighteen-hole layout: three par types plus the front and back
			// nine.
			this.avgLabels = new string[] { "Par 3s", "Par 4s", "Par 5s", "Front", "Back", };
			this.accuracyLabels = new string[] { "Fairways Hit", "GIR", "Greens Hit", };
			this.shortGameLabels = new string[] { "Putts", "Putts per Hole", "Scrambles", };
		}
		public CoursePlayStatsViewModel(ICoursePlayStatsViewManager viewManager, IAuthenticationService authService, IPlayerRoundStatsService statsService, RoundType roundType) : this(viewManager, authService, statsService)
		{
			this.RoundType = roundType;
		}
		public CoursePlayStatsViewModel(ICoursePlayStatsViewManager viewManager, IAuthenticationService authService, IPlayerRoundStatsService statsService, int? playerRoundId) : this(viewManager, authService, statsService)
		{
			this.PlayerRoundId = playerRoundId;
		}

		public virtual void Load()
		{
			// The caller returns at once while LoadAsync runs on a pool thread, which is why every
			// view update goes through RunOnUiThread.
			_ = Task.Run(LoadAsync);
		}

		protected virtual async Task LoadAsync()
		{
			IsBusy(true);
			try
			{
				bool isAuthenticated = await AuthService.IsAuthenticated();
				if (isAuthenticated)
				{
					if (PlayerRoundId.HasValue)
					{
						await LoadStatsByRoundAsync();
					}
					else
					{
						await LoadStatsSummaryAsync();
					}
				}
				else
				{
					RequireAuthentication();
				}
			}
			catch (Exception ex)
			{
				HandleError(ex);
			}
			IsBusy(false);
		}

		protected virtual async Task LoadStatsByRoundAsync()
		{

		}

		protected virtual async Task LoadStatsSummaryAsync()
		{
			// Any RoundType other than EighteenHoles, including the default value, requests the
			// nine-hole summary.
			int roundLength = this.RoundType == RoundType.EighteenHoles ? 18 : 9;
			GetPlayerRoundStatsSummaryResponse summary = await StatsService.GetPlayerRoundStatisticsAsync(roundLength);

			List<StatsItemBase> items = new List<StatsItemBase>();

			StatsItemBase scoreHeaderItem = GetScoreHeader();
			StatsItemBase avgItem = GetScoreAvgItem(summary);
			StatsItemBase statsItem = GetScoreChart(summary);
			StatsItemBase percItem = GetScorePerc(summary);

			StatsItemBase breakdownHeader = GetBreakdownHeader();
			StatsItemBase breakdownAvgItem = GetBreakdownAvg(summary);
			StatsItemBase accuracyItem = GetBreakdownAccuracy(summary);
			StatsItemBase shortItem = GetBreakdownShortGame(summary);

			// Items are appended in display order: the Scores header and its three rows, then the
			// Breakdown header and its three rows.
			items.Add(scoreHeaderItem);
			items.Add(avgItem);
			items.Add(statsItem);
			items.Add(percItem);

			items.Add(breakdownHeader);
			items.Add(breakdownAvgItem);
			items.Add(accuracyItem);
			items.Add(shortItem);

			OnRefresh(items);
		}


		/// <summary>
		/// Rounds per-par and per-nine stroke averages to one decimal with Math.Round's default
		/// to-even rule, so 4.25 becomes 4.2 and 4.75 becomes 4.8.
		/// </summary>
		protected virtual StatsItemBase GetBreakdownAvg(GetPlayerRoundStatsSummaryResponse summary)
		{
			var stats = summary?.HoleScoreStats;
			bool fullRound = this.RoundType == RoundType.EighteenHoles;
			double[] values;

			if (fullRound)
			{
				values = new double[]
				{
					(double)Math.Round(stats?.AverageStrokesPar3 ?? 0, 1),
					(double)Math.Round(stats?.AverageStrokesPar4 ?? 0, 1),
					(double)Math.Round(stats?.AverageStrokesPar5 ?? 0, 1),
					(double)Math.Round(stats?.AverageStrokesFrontNine ?? 0, 1),
					(double)Math.Round(stats?.AverageStrokesBackNine ?? 0, 1),
				};
			}
			else
			{
				// Nine-hole rounds drop the back-nine value and show the front-nine average under
				// the label Round, replacing avgLabels for the life of this instance.
				values = new double[]
				{
					(double)Math.Round(stats?.AverageStrokesPar3 ?? 0, 1),
					(double)Math.Round(stats?.AverageStrokesPar4 ?? 0, 1),
					(double)Math.Round(stats?.AverageStrokesPar5 ?? 0, 1),
					(double)Math.Round(stats?.AverageStrokesFrontNine ?? 0, 1),
				};
				this.avgLabels = new string[] { "Par 3s", "Par 4s", "Par 5s", "Round", };
			}

			StatsItemBreakdownAvgRow item = new StatsItemBreakdownAvgRow();
			for (int i = 0; i < values.Length; i++)
			{
				double pointValue = values[i];
				String label = avgLabels[i];
				// Zero or negative averages, including missing data, show as "-" while the raw
				// value keeps the number; ToString uses the current culture's decimal separator.
				String valueString = pointValue > 0 ? pointValue.ToString() : "-";
				item.AddItem(new StatsItemValue<double>(label, valueString, pointValue));
			}

			return item;
		}


		/// <summary>
		/// Turns the fairway-hit and GIR fractions into whole percentages: 0.537 becomes 53.7 and
		/// rounds to 54, shown as "54%", while the to-even rule turns 52.5 into 52. Missing data
		/// shows "0%" rather than "-".
		/// </summary>
		protected virtual StatsItemBase GetBreakdownAccuracy(GetPlayerRoundStatsSummaryResponse summary)
		{
			int by = 100;
			var stats = summary?.HoleScoreStats;
			decimal? fairways = stats?.FairwayHitPercent * by;
			decimal? gir = stats?.GreensInRegulation * by;

			double[] values = new double[] { (double)Math.Round(fairways ?? 0), (double)Math.Round(gir ?? 0) };

			StatsItemBreakdownAccuracyRow item = new StatsItemBreakdownAccuracyRow();
			for (int i = 0; i < values.Length; i++)
			{
				double pointValue = values[i];
				String label = accuracyLabels[i];
				String valueString = $"{pointValue}%";
				item.AddItem(new StatsItemValue<double>(label, valueString, pointValue));
			}

			return item;
		}

		protected virtual StatsItemBase GetBreakdownShortGame(GetPlayerRoundStatsSummaryResponse summary)
		{
			// The first value is the lifetime putts average, shown as Putts, and the second is the
			// per-hole average. Both round half away from zero to one decimal, so 1.85 becomes
			// 1.9.
			double[] values = new double[]
			{
				(double)decimal.Round(summary?.RoundLifetimeAverages?.AveragePuttsUnRounded ?? 0, 1, MidpointRounding.AwayFromZero),
				(double)decimal.Round(summary?.HoleScoreStats?.AveragePutts ?? 0, 1, MidpointRounding.AwayFromZero)
			};

			StatsItemBreakdownShortRow item = new StatsItemBreakdownShortRow();
			for (int i = 0; i < values.Length; i++)
			{
				double pointValue = values[i];
				String label = shortGameLabels[i];
				String valueString = pointValue > 0 ? pointValue.ToString() : "-";
				item.AddItem(new StatsItemValue<double>(label, valueString, pointValue));
			}

			return item;
		}

		protected virtual StatsItemBase GetBreakdownHeader()
		{
			return GetHeaderSection("The Breakdown");
		}

		protected virtual StatsItemBase GetScoreHeader()
		{
			// Only the Scores header gets an action: tapping View History calls ShowRoundHistory.
			return GetHeaderSection("Scores", "View History", ShowRoundHistory);
		}

		protected virtual void ShowRoundHistory()
		{
			RunOnUiThread(ViewManager.ShowRoundHistory);
		}

		protected virtual StatsItemBase GetScorePerc(GetPlayerRoundStatsSummaryResponse summary)
		{
			return GetScoreChartPercentage(summary, new StatsItemScoresPercRow());
		}

		protected virtual StatsItemBase GetScoreChart(GetPlayerRoundStatsSummaryResponse summary)
		{
			// StatsItemChartRow is accepted where a StatsItemScoresPercRow is expected, so the
			// chart and the percentage row are filled with the same values by one method.
			return GetScoreChartPercentage(summary, new StatsItemChartRow());
		}

		protected virtual StatsItemScoresPercRow GetScoreChartPercentage(GetPlayerRoundStatsSummaryResponse summary, StatsItemScoresPercRow item)
		{
			var stats = summary?.HoleScoreStats;
			// The detailed percentages are merged into buckets: birdie, eagle and albatross count
			// as birdie or better, and double and triple bogey count as double or worse.
			decimal birdiePlus = (stats?.PercentBirdie ?? 0) + (stats?.PercentEagle ?? 0) + (stats?.PercentAlbatross ?? 0);
			decimal doublePlus = (stats?.PercentDoubleBogey ?? 0) + (stats?.PercentTripleBogey ?? 0);
			double[] values = new double[]
			{
				(double)birdiePlus,
				(double)(stats?.PercentPar ?? 0),
				(double)(stats?.PercentBogey ?? 0),
				(double)doublePlus,
			};

			// Values are normalized only when some data exists; with all zeros the four entries
			// stay 0 and read "0%".
			if (values.Sum(p => p) > 0)
			{
				values = NormalizePercentages(values);
			}

			string format(double p) => $"{p}%";
			for (int i = 0; i < values.Length; i++)
			{
				double pointValue = values[i];
				// Index i picks the matching colour and label, so chartColors and chartLabels need
				// at least as many entries as values.
				Color color = chartColors[i];
				String label = chartLabels[i];
				item.AddItem(new StatsItemColorValue<double>(label, format(pointValue), pointValue, color));
			}

			return item;
		}

		protected virtual StatsItemBase GetScoreAvgItem(GetPlayerRoundStatsSummaryResponse summary)
		{
			// A null or non-positive value shows as "-" because lifted comparisons with null are
			// false, and the 0 used for missing data also shows "-".
			string format(int? val) => val > 0 ? val.ToString() : "-";
			short best = summary?.RoundLifetimeAverages?.BestTotalGross ?? 0;
			// The unrounded lifetime average rounds half away from zero, so 87.5 becomes 88.
			int avg = (int)decimal.Round(summary?.RoundLifetimeAverages?.AverageGrossStrokesUnRounded ?? 0, MidpointRounding.AwayFromZero);
			short worst = summary?.RoundLifetimeAverages?.WorstTotalGross ?? 0;

			StatsItemScoreAverageRow item = new StatsItemScoreAverageRow();
			item.AddItem(new StatsItemValue<int>("Best", format(best), best));
			item.AddItem(new StatsItemValue<int>("Avg", format(avg), avg));
			item.AddItem(new StatsItemValue<int>("Worst", format(worst), worst));

			return item;
		}

		protected virtual StatsItemBase GetHeaderSection(string title, string actionTitle = null, Action action = null)
		{
			return new StatsItemSectionHeader(title, actionTitle, action);
		}

		protected virtual void OnRefresh(List<StatsItemBase> items)
		{
			// Hands the finished list to the view manager on the UI thread; ViewManager is read
			// inside the lambda when it runs.
			RunOnUiThread(() => ViewManager.OnRefresh(items));
		}

		protected virtual void RequireAuthentication()
		{
			RunOnUiThread(() =>
			{
				String reason = "You must log in or create an account to view statistics and round history.";
				ViewManager.RequireAuthentication("Round Statistics", reason, "Sign In");
			});
		}

		/// <summary>
		/// Converts fractions to percentages rounded to one decimal and adds the rounding remainder
		/// to the largest entry so the total is 100. Example: 0.1234, 0.3333, 0.3333 and 0.21
		/// become 12.3, 33.3, 33.3 and 21.0, which sum to 99.9; the remaining 0.1 goes to the first
		/// 33.3, giving 33.4. Ties keep the earliest index, and the input array is changed in place
		/// and returned.
		/// </summary>
		protected virtual double[] NormalizePercentages(double[] percentages)
		{
			double remainder = 100;
			int maxIndex = 0;

			for (int i = 0; i < percentages.Length; i++)
			{
				percentages[i] = Math.Round(percentages[i] * 100, 1);
				remainder -= percentages[i];
				if (percentages[i] > percentages[maxIndex])
				{
					maxIndex = i;
				}
			}

			// Rounding again removes the floating-point noise left by the repeated subtraction
			// from remainder.
			percentages[maxIndex] = Math.Round(percentages[maxIndex] + remainder, 1);
			return percentages;
		}
	}
}
