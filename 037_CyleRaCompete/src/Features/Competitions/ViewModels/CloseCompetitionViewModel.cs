/*
 * Drives the screen where an organiser reviews a competition's results and then closes it. Load
 * fetches the competition metadata and the first leaderboard page on a background task, builds a
 * list of detail items (header, about text, leaderboard rows) and hands it to the view manager on
 * the UI thread. Each leaderboard row carries callbacks that open a scorecard or a disqualify
 * sheet, and disqualifying calls the entries service and then reloads the screen. Closing checks
 * whether scoring is complete, warns first if it is not, closes the competition on the server,
 * refetches the leaderboard and shows a winner summary or falls back to the detail view.
 * CompetitionDetails and LeaderboardItems are shared state written by the async loaders and read
 * by the builders, so the builders need a load to have finished first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Competitions.Util;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Features.Competitions.Util;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.Competitions.Models;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Providers;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Services.ReviewApp;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Social.Media;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
	public class CloseCompetitionViewModel : BaseViewModel
	{        
        protected ICompetitionDetailsService CompetitionsService { get; }

        protected ICompetitionDivisionsService DivisionsService { get; }

        protected ICompetitionEntriesService EntriesService { get; }

        protected ICompetitionLeaderboardsService LeaderboardsService { get; }

        protected IBitmapPhotoRepository PhotoRepository { get; set; }

        protected IReviewAppService ReviewAppService { get; }
                
        /// <summary>
        /// Assigned by LoadAsync; the derived properties below read through it with
        /// null-conditionals, so they give null until a load has succeeded.
        /// </summary>
        protected CompetitionMetadata CompetitionDetails { get; set; }

        protected GolfCourse GolfCourse => CompetitionDetails?.GolfCourse;

        protected CompetitionDetail Competition => CompetitionDetails?.Competition;

        protected CompetitionDivisionSummary Division => CompetitionDetails?.Division;

        protected CompetitionDivisionScoreSummary ScoreSummary => CompetitionDetails?.DivisionSummary;

        /// <summary>
        /// Holds at most 100 entries, because UpdateLedaerboardItems requests only page 1 with a
        /// page size of 100. It is null when the service returns no result.
        /// </summary>
        protected List<IndividualLeaderBoardEntryBase> LeaderboardItems { get; set; }

        private ICloseCompetitionViewManager ViewManager { get; set; }

        public CloseCompetitionViewModel(ICloseCompetitionViewManager viewManager,
                                         ICompetitionDetailsService competitionsService,
                                         ICompetitionDivisionsService divisionsService,
                                         ICompetitionEntriesService entriesService,
                                         ICompetitionLeaderboardsService leaderboardsService,
                                         IBitmapPhotoRepository photoRepository, 
                                         IReviewAppService reviewAppService)
            : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            CompetitionsService = competitionsService ?? throw new ArgumentNullException(nameof(competitionsService));
            DivisionsService = divisionsService ?? throw new ArgumentNullException(nameof(divisionsService));
            EntriesService = entriesService ?? throw new ArgumentNullException(nameof(entriesService));
            LeaderboardsService = leaderboardsService ?? throw new ArgumentNullException(nameof(leaderboardsService));
            PhotoRepository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
            ReviewAppService = reviewAppService ?? throw new ArgumentNullException(nameof(reviewAppService));
        }

        public void Initialize()
		{
		}

        public void Load()
        {
            // Returns at once without awaiting. Failures from the service calls are caught inside
            // LoadAsync and routed to HandleError.
            Task.Run(LoadAsync);
        }

        protected virtual async Task LoadAsync()
        {
            IsBusy(true);

            try
            {
                // The id comes from the view manager because CompetitionDetails is not loaded yet
                // at this point.
                var competitionId = (int)ViewManager.CompetitionId;
                CompetitionDetails = await CompetitionsService.GetCompetitionDetailsAsync(competitionId, true);


                // Must run after CompetitionDetails is assigned, since the leaderboard query reads
                // the competition, division and round ids from it.
                await UpdateLedaerboardItems();

                // The items are built on the background task; only the view manager call below is
                // marshalled to the UI thread.
                var viewItems = BuildCompetitionDetailsItems(LeaderboardItems);

                RunOnUiThread(() =>
                {
                    ViewManager.CompetitionDetailsResponse(viewItems);
                });
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            // Sits after the catch block, so the busy indicator is cleared whether the load
            // succeeded or failed.
            IsBusy(false);
        }

        protected virtual async Task UpdateLedaerboardItems()
        {
            PagingResult<IndividualLeaderBoardEntryBase> leaderboardResult = null;
                        
            // Each id falls back to 0 when the details or the relevant part is null, and that 0 is
            // passed to the service as is.
            var competitionId = Competition?.CompetitionId ?? 0;
            var divisionId = CompetitionDetails?.Division?.DivisionId ?? 0;
            var roundId = CompetitionDetails?.Round?.CompetitionRoundId ?? 0;
            leaderboardResult = await LeaderboardsService.GetCompetitionLeaderboardAsync(competitionId, divisionId, roundId, 1, 100);

            // A null result leaves LeaderboardItems null. The builders treat this as an empty list
            // (BuildLeaderboardItems) or as no winner (BuildCompetitionClosedItems).
            LeaderboardItems = leaderboardResult?.Items;
        }

        public void TryToCloseCompetition()
        {
            // Comparing with true makes null details count as incomplete, so an unloaded screen
            // shows the warning instead of closing.
            if(CompetitionDetails?.IsScoringComplete() == true)
            {
                Task.Run(CloseCompetitionAsync);
                return;
            }

            // Only the Ok action has a handler; Cancel just dismisses the alert and the
            // competition stays open.
            var alert = new Alert.Builder()
                .SetTitle("Not All Scores Submitted")
                .SetMessage("Some competitors have not submitted scores and will be disqualified when you close the competition.")
                .AddAction("Cancel", AlertActionStyle.Cancel)
                .AddAction("Ok", AlertActionStyle.Default, CloseCompetitionDialogAction)
                .Build();
            PresentAlert(alert);

        }

        /// <summary>
        /// The tapped action argument is ignored; any Ok tap starts the close.
        /// </summary>
        protected virtual void CloseCompetitionDialogAction(AlertAction obj)
        {
            Task.Run(CloseCompetitionAsync);
        }

        protected virtual async Task CloseCompetitionAsync()
        {
            IsBusy(true);

            try
            {
                // Competition is dereferenced without a null check, so with no loaded details the
                // exception goes to HandleError and nothing is closed.
                await CompetitionsService.CloseCompetitionAsync(Competition.CompetitionId);
                // Refetched after closing, so the winner is picked from the leaderboard as it
                // stands after the close call.
                await UpdateLedaerboardItems();

                var items = BuildCompetitionClosedItems();
                // Null means no eligible winner. The view then falls back to the competition
                // detail and the review prompt is skipped.
                if (items != null)
                {
                    RunOnUiThread(() =>
                    {
                        ViewManager.ShowCloseCompetitionSummary(items);
                    });

                    // try to show the app review modal, don't block the main thread on this operation
                    await ReviewAppService.TryToShowReviewAppAsync(ReviewAppAction.CompetitionAward);
                }
                else
                {
                    RunOnUiThread(ViewManager.ShowCompetitionDetail);
                }

                // report a competition-completed event
                AnalyticsFactory.ReportCompetitionCompleted(Competition);

            }
            catch (Exception e)
            {
                HandleError(e);
            }

            IsBusy(false);
        }

        protected virtual List<BaseCompDetailItem> BuildCompetitionClosedItems()
        {
            var items = new List<BaseCompDetailItem>();

            // The winner is the entry with the lowest DisplayOrder among those neither withdrawn
            // nor disqualified. With DisplayOrder 1 disqualified and 2 and 3 active, entry 2 wins.
            // OrderBy is stable, so on a tie the earlier entry in the list is chosen.
            var winner = LeaderboardItems?.Where(x => 
                !x.Withdrawn && !x.Disqualified)?.
                OrderBy(x => x.DisplayOrder)?.
                FirstOrDefault();
            if (winner != null)
            {
                // PlayerHCP is left null when HandicapPercentage is 0, which hides the handicap
                // for competitions played without one.
                items.Add(new CompetitionDetailWinnerItem
                {
                    PlayerFullName = winner.PlayerProfile?.GetName(),
                    PlayerImageUrl = PhotoRepository.GetPhotoWebUrl(winner?.PlayerProfile?.AvatarUri),
                    PlayerInitials = winner.PlayerProfile?.GetInitials(),
                    CompetitionName = Competition?.Title,
                    CourseName = GolfCourse?.CourseName ?? "",
                    PlayerScore = winner.GetScoreLabel(),
                    PlayerHCP = Competition.HandicapPercentage == 0 ? null : ScorecardUtil.GetHcpText(winner.PlayerCourseHandicap),
                    ScoreLabel = GameFormatName(Competition?.GameFormat),
                });

                // The leaderboard button is added only alongside a winner card.
                items.Add(new CompetitionDetailActionButtonItem()
                {
                    ActionText = "View Leaderboard",
                    Primary = false,
                    Enable = true,
                    Action = ShowLeaderboardAction
                });
                return items;
            }

            // Returns null rather than an empty list, because CloseCompetitionAsync uses the null
            // check to decide between the summary and the detail view.
            return null;
        }

        protected virtual void ShowLeaderboardAction()
        {
            RunOnUiThread(() =>
            {
                // Competition is read when the button is tapped, not when the item was built.
                ViewManager.ShowLeaderboard(Competition.CompetitionId);
            });
        }

        protected virtual List<BaseCompDetailItem> BuildCompetitionDetailsItems(IList<IndividualLeaderBoardEntryBase> leaderboardItems)
        {
            var items = new List<BaseCompDetailItem>();

            // Competition is dereferenced here, so missing details throw and LoadAsync's catch
            // handles it.
            var startTime = Competition.GetStartTime();
            var endTime = Competition.GetEndTime();
            var headerItem = new CompetitionDetailHeaderItem
            {
                CourseImageUrl = GolfCourse?.ImageUrl ?? CompetitionUtil.DefaulCourseImage,
                CompetitionName = Competition?.Title,
                Dates = string.Format("{0:ddd, MMM d} - {1:ddd, MMM d}", startTime, endTime),
                Hours = string.Format("{0:hh:mm tt} - {1:hh:mm tt}", startTime, endTime),
                ActionText = string.Empty
            };
            items.Add(headerItem);

            CompetitionDetailAboutItem aboutItem = new CompetitionDetailAboutItem
            {
                TitleText = "Review Competition Results",
                DescriptionText = "Please review the scores for the competitors below. To view scorecard tap on a player's name. To disqualify a golfer from the competition please tap the three dots on the right and select \"disqualify\". When you are done reviewing tap End Competition to finalize scores."
            };
            items.Add(aboutItem);

            CompetitionDetailTitleItem title = new CompetitionDetailTitleItem
            {
                TitleText = "LEADERBOARD"
            };
            items.Add(title);

            // Stroke play shows a "TO PAR" column; every other format, including null, shows
            // "POINTS".
            items.Add(new CompetitionDetailLeaderboardHeaderItem
            {
                PosHeaderValue = "POS",
                PlayerHeaderValue = "PLAYER",
                ToTHeaderValue = Competition.GameFormat == GameFormat.Stroke ? "TO PAR" : "POINTS"
            });

            var leaderboardEntries = BuildLeaderboardItems(leaderboardItems);
            items.AddRange(leaderboardEntries);

            return items;
        }

        protected virtual List<CompetitionDetailLeaderboardItem> BuildLeaderboardItems(IList<IndividualLeaderBoardEntryBase> leaderboardEntries)
        {
            // Withdrawn entries are dropped, but disqualified ones stay and are marked not
            // participating, so the organiser still sees them. Each row's lambdas capture that
            // row's own entry.
            var retData = leaderboardEntries?.Where(x => !x.Withdrawn)?
                .OrderBy(x => x.DisplayOrder)?
                .Select(x => new CompetitionDetailLeaderboardItem()
                {
                    FullName = x.PlayerProfile?.GetName(),
                    ImageUrl = PhotoRepository.GetPhotoWebUrl(x.PlayerProfile?.AvatarUri),
                    Initials = x.PlayerProfile?.GetInitials(),
                    Position = Competition.GetPositionLabel(x),
                    Total = x.GetScoreLabel(),
                    Participating = !x.Disqualified,
                    MoreAction = () => LeaderboardItemMoreAction(x),
                    ShowScorecardAction =() => LeaderboardItemShowScorecardAction(x),
                })?.ToList();

            // A null input yields an empty list, so AddRange in the caller never gets null.
            if (retData == null)
                retData = new List<CompetitionDetailLeaderboardItem>();

            return retData;
        }

        protected virtual void LeaderboardItemShowScorecardAction(IndividualLeaderBoardEntryBase leaderboardEntry)
        {
            // Runs the scorecard setup on a background task so the row tap returns at once.
            Task.Run(() => LeaderboardItemShowScorecardAsync(leaderboardEntry));
        }

        protected virtual Task LeaderboardItemShowScorecardAsync(IndividualLeaderBoardEntryBase leaderboardEntry)
        {
            // The provider is built from both the competition and the tapped entry, so it reflects
            // that player's round in this competition.
            var scorecardProvider = RoundScorecardProviderFactory.Create(Competition, leaderboardEntry);
            var playerInfo = new PlayerInfo()
            {
                Position = leaderboardEntry.GetPositionLabel(),
                Thru = leaderboardEntry.ThruHole?.ToString(),
                Total = leaderboardEntry.GetTotalLabel(),
                ToPar = leaderboardEntry.NetToPar ?? 0,
            };

            RunOnUiThread(() =>
            {
                ViewManager.ShowPlayerScorecard(scorecardProvider, playerInfo);
            });


            // The work above is synchronous, so a completed task is returned to satisfy the Task
            // signature.
            return Task.CompletedTask;
        }

        protected virtual void LeaderboardItemMoreAction(IndividualLeaderBoardEntryBase leaderboardEntry)
        {
            // Disqualifying takes two steps: this action sheet, then the confirmation dialog in
            // ShowDisqualifyPlayerDialog.
            Alert alert = new Alert.Builder()                
                .SetStyle(AlertStyle.Sheet)
                    .AddAction("Disqualify Player",AlertActionStyle.Destructive, (AlertAction action) =>
                    {
                        ShowDisqualifyPlayerDialog(leaderboardEntry);
                    })
                    .AddAction("Cancel", AlertActionStyle.Cancel)
                .Build();

            PresentAlert(alert);
        }

        protected virtual void ShowDisqualifyPlayerDialog(IndividualLeaderBoardEntryBase leaderboardEntry)
        {
            Alert alert = new Alert.Builder()
                .SetTitle($"Are You Sure?")
                .SetMessage($"{leaderboardEntry.DisplayName} will be removed from the competition and their score will not be counted.")
                .AddAction("Cancel", AlertActionStyle.Cancel)
                .AddAction("Disqualify", AlertActionStyle.Destructive, (AlertAction action) =>
                {
                    DisqualifyPlayerAction(leaderboardEntry);
                })
                .Build();
            // Only the Disqualify action runs code; Cancel leaves the entry unchanged.
            PresentAlert(alert);
        }

        protected virtual void DisqualifyPlayerAction(IndividualLeaderBoardEntryBase leaderboardEntry)
        {
            Task.Run(() => DisqualifyPlayerAsync(leaderboardEntry));
        }

        protected virtual async Task DisqualifyPlayerAsync(IndividualLeaderBoardEntryBase player)
        {
            IsBusy(true);

            try
            {
                // If the entry or its profile is null, playerId is null and is passed to the
                // service that way.
                var playerId = player?.PlayerProfile?.CustomerId.ToString();
                // Division is dereferenced directly, so missing details raise an exception that
                // goes to HandleError.
                await EntriesService.DisqualifyCompetitionEntryAsync(Competition.CompetitionId, Division.DivisionId, playerId);

                // Load queues a full reload on another task and returns without awaiting it, so
                // the disqualified row is redrawn from freshly fetched data.
                Load();
            }
            catch (Exception e)
            {
                HandleError(e);
            }

            IsBusy(false);
        }

        private string GameFormatName(GameFormat? gameFormat)
        {
            // Match and StableFord both map to "Points"; any other value or null returns null.
            switch (gameFormat)
            {
                case GameFormat.Stroke:
                    return "Stroke";
                case GameFormat.Match:
                    return "Points";
                case GameFormat.StableFord:
                    return "Points";
            }
            return null;
        }
    }
}
