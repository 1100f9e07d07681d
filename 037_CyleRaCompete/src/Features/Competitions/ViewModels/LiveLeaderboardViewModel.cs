/*
 * Loads a competition and the leaderboard for its first division and first round. It turns each
 * entry into a row and sends the view manager a list with an optional favorites section followed
 * by a full section. Each section's header holds a callback that re-sorts only that section, then
 * rebuilds the whole list from the cached favorites and fullItems fields without another fetch.
 * Tapping a row builds a scorecard on a background task. Toggling a favorite calls the service and
 * then reloads everything. Background work runs through Task.Run and view updates through
 * RunOnUiThread. Ordering, favorite and info calls read competition, so they depend on a load
 * having finished first.
 */
#pragma warning disable 1591 // Disable warning on missing Xml Comments for public types and members

using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Services.CoursePlay.Providers;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Features.Competitions.Util;
using CyleRa.Compete.CoursePlay.Util;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Social.Media;

namespace CyleRa.Compete.Features.Competitions.ViewModels
{
    public class LiveLeaderboardViewModel : BaseViewModel
    {
        private ILiveLeaderboardViewManager ViewManager { get; set; }
        private ICompetitionsService CompetitionsService { get; set; }
        private ICompetitionLeaderboardsService CompetitionLeaderboardsService { get; set; }
        private IBitmapPhotoRepository PhotoRepository { get; set; }

        /// <summary>
        /// Reads competition, so it fails before LoadAsync has set that field. It decides whether
        /// headers read "TO PAR" or "POINTS".
        /// </summary>
        private bool IsStrokeFormat
        {
            get { return competition.GameFormat == GameFormat.StrokePlay; }
        }

        private CompetitionDetail competition;

        private List<IndividualLeaderBoardEntryBase> leaderboard;

        /// <summary>
        /// Favorite rows in their current order. Set to null when no entry is favorited, so the
        /// ordering methods then leave out the favorites section.
        /// </summary>
        private List<LeaderboardItem> favorites;

        /// <summary>
        /// Rows for every entry, in their current order. The ordering methods re-sort and reuse
        /// this list without fetching again.
        /// </summary>
        private List<LeaderboardItem> fullItems;

        /// <summary>
        /// Sort direction for the favorites section, where true means ascending. It is kept across
        /// reloads because BuildLeaderboardItems reads it.
        /// </summary>
        private bool orderFavorite = true;

        private bool orderFullList = true;

        private int currentPage = 1;

        /// <summary>
        /// Page size sent to the service. A load-more row is added only when a page comes back
        /// exactly this full.
        /// </summary>
        private int itemsPerPage = Int32.MaxValue;

        public LiveLeaderboardViewModel(
            ILiveLeaderboardViewManager viewManager,
            ICompetitionsService competitionsService,
            ICompetitionLeaderboardsService competitionLeaderboardsService,
            IBitmapPhotoRepository photoRepository
        ) : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            CompetitionsService = competitionsService ?? throw new ArgumentNullException(nameof(competitionsService));
            CompetitionLeaderboardsService = competitionLeaderboardsService ?? throw new ArgumentNullException(nameof(competitionLeaderboardsService));
            PhotoRepository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
        }

        public void Initialize()
        {
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        #region Load

        public void Load()
        {
            // Fire-and-forget. LoadAsync catches its own exceptions and passes them to
            // HandleError.
            Task.Run(LoadAsync);
        }

        protected async Task LoadAsync()
        {
            // The busy flag is cleared after the try/catch, so it also clears when loading fails.
            IsBusy(true);

            try
            {
                competition = await CompetitionsService.GetCompetitionDetailAsync((int)ViewManager.CompetitionId);

                // Only the first division and first round are requested, starting at page 1. If
                // either collection is empty this throws and the error goes to HandleError.
                var results = await CompetitionLeaderboardsService.GetCompetitionLeaderboardAsync(competition.CompetitionId, competition.Divisions[0].DivisionId, competition.Rounds[0].CompetitionRoundId, 1, itemsPerPage);
                // When the result is null or has no items, nothing is sent to the view, so the
                // list it already shows stays in place.
                if (results?.Items?.Count > 0)
                {
                    leaderboard = results.Items;

                    var items = BuildLeaderboardItems(leaderboard);
                    if (leaderboard.Count == itemsPerPage)
                    {
                        items.Add(new LeaderboardLoadMore());
                    }

                    RunOnUiThread(() =>
                    {
                        ViewManager.LeaderboardResponse(competition, items);
                    });
                }
            }
            catch (Exception err)
            {
                HandleError(err);
            }

            IsBusy(false);
        }

        public void LoadMore()
        {
            Task.Run(LoadMoreAsync);
        }

        /// <summary>
        /// Does nothing here. A subclass has to override this method for LoadMore to fetch
        /// anything.
        /// </summary>
        protected virtual Task LoadMoreAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Layout: when any entry is favorited, a "MY FAVORITES" title, a header and the favorite
        /// rows come first. A "FULL LEADERBOARD" title, a header and every row always follow. A
        /// favorited player appears in both sections. The method also overwrites the favorites and
        /// fullItems fields that the ordering methods later reuse.
        /// </summary>
        protected virtual List<BaseLeaderboardItem> BuildLeaderboardItems(List<IndividualLeaderBoardEntryBase> leaderboard)
        {
            List<BaseLeaderboardItem> items = new List<BaseLeaderboardItem>();

            var fheader = new LeaderboardHeaderItem
            {
                OrderAsc = orderFavorite,
                OderingListAction = OrderFavoriteLeaderboard,

                PosHeaderValue = "POS",
                PlayerHeaderValue = "PLAYER",
                ToParHeaderValue = IsStrokeFormat ? "TO PAR" : "POINTS",
                ThruHeaderValue = "THRU",
            };

            var favoriteItems = leaderboard.Any(x => x.IsFavorited);
            if (favoriteItems)
            {
                items.Add(new LeaderboardTitleItem()
                {
                    Title = "MY FAVORITES",
                });

                items.Add(fheader);

                favorites = leaderboard
                    .Where(x => x.IsFavorited)
                    .Select(x => GetLeaderboardItem(x))
                    .ToList();
                favorites = OrderLeaderboardItems(favorites, orderFavorite);
                items.AddRange(favorites);
            }
            else
            {
                // Clears rows from an earlier load, so a later re-sort does not show a favorites
                // section that no longer applies.
                favorites = null;
            }

            var fullheader = new LeaderboardHeaderItem
            {
                OrderAsc = orderFullList,
                OderingListAction = OrderFullListLeaderboard,

                PosHeaderValue = "POS",
                PlayerHeaderValue = "PLAYER",
                ToParHeaderValue = IsStrokeFormat ? "TO PAR" : "POINTS",
                ThruHeaderValue = "THRU",
            };

            items.Add(new LeaderboardTitleItem()
            {
                Title = "FULL LEADERBOARD",
            });

            items.Add(fullheader);

            // The null filter drops any null that an override of GetLeaderboardItem returns.
            fullItems = leaderboard.Select(x => GetLeaderboardItem(x)).Where(x => x != null).ToList();
            fullItems = OrderLeaderboardItems(fullItems, orderFullList);
            items.AddRange(fullItems);

            return items;
        }

        /// <summary>
        /// Returns null for entries that are not individual. Otherwise it wires a scorecard click,
        /// a favorite toggle and an avatar URL onto the row built by LeaderboardItemUtil. A missing
        /// avatar passes an empty string.
        /// </summary>
        protected virtual LeaderboardItem GetLeaderboardItem(LeaderBoardEntryBase item)
        {
            if (item is IndividualLeaderBoardEntryBase leaderboardEntry)
            {
                var leaderboardItem = LeaderboardItemUtil.GetLeaderboardItem(competition, leaderboardEntry);

                leaderboardItem.Click = () =>
                {
                    ScorecardAction(leaderboardEntry);
                };

                leaderboardItem.FavoriteAction = () =>
                {
                    // The new favorite state is the opposite of the entry's IsFavorited flag at
                    // the time of the tap.
                    FavouriteAction(leaderboardEntry.PlayerProfile.CustomerId, !item.IsFavorited);
                };
                leaderboardItem.ImageUrl = this.PhotoRepository.GetPhotoWebUrl(leaderboardEntry.PlayerProfile?.AvatarUri ?? string.Empty);

                return leaderboardItem;
            }

            return null;
        }

        /// <summary>
        /// Re-sorts only the cached favorites. The full section is added back in its existing
        /// order, and nothing is fetched.
        /// </summary>
        protected virtual void OrderFavoriteLeaderboard(bool orderAsc)
        {
            orderFavorite = orderAsc;

            List<BaseLeaderboardItem> items = new List<BaseLeaderboardItem>();

            var favoritesHeader = new LeaderboardHeaderItem
            {
                OrderAsc = orderFavorite,
                OderingListAction = OrderFavoriteLeaderboard,

                PosHeaderValue = "POS",
                PlayerHeaderValue = "PLAYER",
                ToParHeaderValue = IsStrokeFormat ? "TO PAR" : "POINTS",
                ThruHeaderValue = "THRU",
            };

            // A null or empty favorites list leaves the favorites section out.
            if (favorites?.Count > 0)
            {
                items.Add(new LeaderboardTitleItem()
                {
                    Title = "MY FAVORITES",
                });

                items.Add(favoritesHeader);

                favorites = OrderLeaderboardItems(favorites, orderAsc);
                items.AddRange(favorites);
            }

            if (fullItems?.Count > 0)
            {
                var fullHeader = new LeaderboardHeaderItem
                {
                    OrderAsc = orderFullList,
                    OderingListAction = OrderFullListLeaderboard,

                    PosHeaderValue = "POS",
                    PlayerHeaderValue = "PLAYER",
                    ToParHeaderValue = IsStrokeFormat ? "TO PAR" : "POINTS",
                    ThruHeaderValue = "THRU",
                };
                items.Add(new LeaderboardTitleItem()
                {
                    Title = "FULL LEADERBOARD",
                });
                items.Add(fullHeader);

                items.AddRange(fullItems);
            }

            RunOnUiThread(() =>
            {
                ViewManager.LeaderboardResponse(competition, items);
            });

            // Clears the busy flag. This method does not set it.
            IsBusy(false);
        }

        /// <summary>
        /// Splits the rows into three groups. Scored rows that are not disqualified are sorted by
        /// Position, and only this group follows the sort direction. Unscored rows that are not
        /// disqualified come next, then disqualified rows, both in the order they arrived. Example:
        /// positions 3, 1 and 2, where 2 is unscored, plus a disqualified 5. Ascending gives 1, 3,
        /// 2, 5 and descending gives 3, 1, 2, 5.
        /// </summary>
        private List<LeaderboardItem> OrderLeaderboardItems(List<LeaderboardItem> items, bool orderAsc)
        {
            var players = items.Where(x => !x.Disqualified).ToList();
            var dqplayers = items.Where(x => x.Disqualified).ToList();
            // Rows that are both unscored and disqualified are kept only in the disqualified
            // group, found by reference, so no row appears twice.
            var unscoredplayers = items.Where(x => x.Unscored).Where(x => !dqplayers.Any(d => x == d)).ToList();
            players = players.Where(x => !x.Unscored).ToList();
            if (orderAsc)
            {
                players = players.OrderBy(x => x.Position).ToList();
            }
            else
            {
                players = players.OrderByDescending(x => x.Position).ToList();
            }

            // Refills the list that was passed in and returns that same list. This works because
            // every group was copied with ToList before the Clear call.
            items.Clear();
            items.AddRange(players);
            items.AddRange(unscoredplayers);
            items.AddRange(dqplayers);

            return items;
        }

        /// <summary>
        /// Mirrors OrderFavoriteLeaderboard but re-sorts only fullItems. The favorites section is
        /// added back in its cached order.
        /// </summary>
        protected virtual void OrderFullListLeaderboard(bool orderAsc)
        {
            orderFullList = orderAsc;

            List<BaseLeaderboardItem> items = new List<BaseLeaderboardItem>();

            var favoritesHeader = new LeaderboardHeaderItem
            {
                OrderAsc = orderFavorite,
                OderingListAction = OrderFavoriteLeaderboard,

                PosHeaderValue = "POS",
                PlayerHeaderValue = "PLAYER",
                ToParHeaderValue = IsStrokeFormat ? "TO PAR" : "POINTS",
                ThruHeaderValue = "THRU",
            };

            if (favorites?.Count > 0)
            {
                items.Add(new LeaderboardTitleItem()
                {
                    Title = "MY FAVORITES",
                });

                items.Add(favoritesHeader);

                items.AddRange(favorites);
            }

            if (fullItems?.Count > 0)
            {
                var fullHeader = new LeaderboardHeaderItem
                {
                    OrderAsc = orderFullList,
                    OderingListAction = OrderFullListLeaderboard,

                    PosHeaderValue = "POS",
                    PlayerHeaderValue = "PLAYER",
                    ToParHeaderValue = IsStrokeFormat ? "TO PAR" : "POINTS",
                    ThruHeaderValue = "THRU",
                };
                items.Add(new LeaderboardTitleItem()
                {
                    Title = "FULL LEADERBOARD",
                });
                items.Add(fullHeader);

                fullItems = OrderLeaderboardItems(fullItems, orderAsc);
                items.AddRange(fullItems);
            }

            RunOnUiThread(() =>
            {
                ViewManager.LeaderboardResponse(competition, items);
            });

            IsBusy(false);
        }
        #endregion

        #region ScorecardAction

        /// <summary>
        /// The busy indicator is turned on right away on the UI thread, and building the scorecard
        /// runs off that thread.
        /// </summary>
        protected virtual void ScorecardAction(IndividualLeaderBoardEntryBase item)
        {
            RunOnUiThread(() =>
            {
                ViewManager.IsBusy(true);
            });

            Task.Run(() => ShowScordcardActionAsync(item));
        }

        /// <summary>
        /// Runs synchronously inside the Task.Run from ScorecardAction. The finally block clears
        /// the busy indicator whether the scorecard was shown or an exception was caught.
        /// </summary>
        protected virtual void ShowScordcardActionAsync(IndividualLeaderBoardEntryBase item)
        {
            try
            {
                IRoundScorecardProvider scorecardProvider = RoundScorecardProviderFactory.Create(competition, item);
                var playerInfo = new PlayerInfo()
                {
                    TotalLabel = IsStrokeFormat ? "STROKES" : "POINTS",
                    Position = LeaderboardEntryUtil.GetPositionLabel(competition, item),
                    Thru = item.ThruHole?.ToString() ?? string.Empty,
                    Total = LeaderBoardEntryUtil.GetTotalLabel(item),
                    ToPar = item.NetToPar.GetValueOrDefault(),
                };

                RunOnUiThread(() =>
                {
                    ViewManager.ShowPlayerScorecard(scorecardProvider, playerInfo);
                });
            }
            catch (Exception e)
            {
                var err = e.Message;
            }
            finally
            {
                RunOnUiThread(() =>
                {
                    ViewManager.IsBusy(false);
                });
            }
        }
        #endregion

        #region Favorite
        protected virtual void FavouriteAction(Guid customerId, bool favourite)
        {
            Task.Run(() => HandleFavouriteActionAsync(customerId, favourite));
        }

        /// <summary>
        /// Adds the favorite when favourite is true and removes it otherwise. A successful call
        /// triggers Load, which fetches the whole leaderboard again so both sections and every
        /// IsFavorited flag update. When the call fails, the error goes to HandleError and nothing
        /// is reloaded.
        /// </summary>
        protected virtual async Task HandleFavouriteActionAsync(Guid customerId, bool favourite)
        {
            currentPage = 1;

            if (favourite)
            {
                try
                {
                    var request = new CreateCompetitionFavoriteGolferRequest()
                    {
                        PlayerCustomerId = customerId,
                    };

                    await CompetitionLeaderboardsService.AddFavoriteGolferAsync(competition.CompetitionId, request);
                    Load();
                }
                catch (Exception err)
                {
                    HandleError(err);
                }
            }
            else
            {
                try
                {
                    // The remove call takes the customer id as a string, while the add call sends
                    // it inside a request object.
                    await CompetitionLeaderboardsService.RemoveFavoriteGolferAsync(competition.CompetitionId, customerId.ToString());
                    Load();
                }
                catch (Exception err)
                {
                    HandleError(err);
                }
            }
        }

        #endregion

        #region InfoAction

        /// <summary>
        /// Builds an HTML body and shows it with the format's name as the title. Only StrokePlay
        /// and StablefordPoints get a description. Any other format shows only the tie-breaker
        /// text. The title comes from GetName, not from GetGameFormatName below.
        /// </summary>
        public void ShowCompetitionFormatInfo()
        {
            var title = competition.GameFormat.GetName();

            string message = "<body style='font-size: 17px;'> ";
            switch (competition.GameFormat)
            {
                case GameFormat.StrokePlay:
                    message += "<p>Stroke play is a classic competition format where each golfer counts the strokes used to complete the play of each hole, reduces strokes based on their handicap and hole stroke index, then adds up the total number of those strokes at the end of the round for their score. Their score is then compared to the other golfers and ranked lowest strokes to highest strokes.</p>";
                    break;
                case GameFormat.StablefordPoints:
                    message += "<p>Stableford competition is a common variation on stroke play where each golfer counts the strokes used to complete the play of each hole, reduces strokes based on their handicap and hole stroke index, then is given points for each hole based on the system below.</p>";
                    message += "<ul>";
                    message += "<li>Double Bogey or Worse = 0 points</li>";
                    message += "<li>Bogey = 1 point</li>";
                    message += "<li>Par = 2 points</li>";
                    message += "<li>Birdie = 3 points</li>";
                    message += "<li>Eagle =  4 points</li>";
                    message += "<li>Albatross = 5 points</li>";
                    message += "</ul>";
                    break;
            }
            message += "<br/>";

            message += "<b>Tie Breakers</b>";
            message += "<br/>";
            message += "<br/>";
            message += "<p>In the event of a tie, we will use a series of criteria to determine a winner. All golfers with an identical score will be compared with the following tie breakers until a single winner is determined. If 2 or more golfers are still tied after the first tiebreaker it will continue to escalate to the final tie breaker.</p>";

            message += "1. Lowest net score on holes 10 - 18";
            message += "<br/>";
            message += "2. Lowest net score on holes 13 - 18";
            message += "<br/>";
            message += "3. Lowest net score on holes 16 - 18";
            message += "<br/>";
            message += "4. Lowest net score on hole 18";
            message += "</body>";

            RunOnUiThread(() =>
            {
                ViewManager.ShowCompetitionFormatInfo(title, message);
            });
        }

        /// <summary>
        /// Maps three formats to display names and returns an empty string for any other value.
        /// </summary>
        public string GetGameFormatName(GameFormat gameFormat)
        {
            switch (gameFormat)
            {
                case GameFormat.StrokePlay:
                    return "Stroke Play";
                case GameFormat.StablefordPoints:
                    return "Points";
                case GameFormat.MatchPlay:
                    return "Match Play";
                default:
                    return string.Empty;
            }
        }
        #endregion
    }
}
