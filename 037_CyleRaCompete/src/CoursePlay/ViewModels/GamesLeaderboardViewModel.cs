/*
 * Loads side-game challenges and turns them into grouped leaderboard rows for a view manager.
 * ReloadView runs a loading task that fetches challenges, builds one group per side game with one
 * item per game stage, and then has the view manager update its UI on the UI thread. Each stage's
 * rows start with a header carrying the game format, followed by one golfer row per entry with a
 * resolved photo URL. Derived classes can override the fetching and building steps.
 */
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Social.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public class GamesLeaderboardViewModel : BaseViewModel
    {
        protected IBitmapPhotoRepository PhotoRespository { get; }
        /// <summary>
        /// This is null when the base view manager does not implement IGamesLeaderboardViewManager.
        /// </summary>
        protected IGamesLeaderboardViewManager ViewManager => BaseViewManager as IGamesLeaderboardViewManager;

        public GamesChallenges GamesChallenges { get; protected set; }
        public IList<GameLeaderBoardsGroup> SideGameItems { get; protected set; }

        public GamesLeaderboardViewModel(IGamesLeaderboardViewManager viewManager, IBitmapPhotoRepository photoRepository)
            : base(viewManager)
        {
            PhotoRespository = photoRepository ?? throw new ArgumentNullException(nameof(photoRepository));
        }

        public void Initialize()
        {
            ReloadView(true);
        }

        protected void ReloadView(bool forceFetch = false)
        {
            ExecuteLoadingTask(async () =>
            {
                await RefreshData(forceFetch);
                BuildSideGameItems();
                RunOnUiThread(ViewManager.UpdateUi);
            }, true);
        }

        protected virtual async Task RefreshData(bool forceFetch = false)
        {
            await GetGamesChallenges(forceFetch);
        }

        protected virtual async Task GetGamesChallenges(bool forceFetch = false)
        {
            var challenges = GamesChallenges;
            // Challenges that were already fetched are reused unless forceFetch is set.
            if (challenges is null || forceFetch)
            {
                var provider = ViewManager.GamesChallengesProvider;
                // Without a provider the challenges become null, which leaves SideGameItems null
                // after BuildSideGameItems.
                challenges = provider != null ? await provider.GetRoundSideGames() : null;
            }

            GamesChallenges = challenges;
        }

        protected virtual void BuildSideGameItems()
        {
            // If the challenges or their side games are null, this gives a null list rather than
            // an empty one.
            var sideGameItems = GamesChallenges?.SideGames?.Select(GetSideGameItem).ToList();
            SideGameItems = sideGameItems;
        }

        protected GameLeaderBoardsGroup GetSideGameItem(GameChallenge sideGame)
        {
            // A side game with no stage list produces a group whose Items is null.
            var items = sideGame?.GameStages?.Select(x => GetLeaderBoardItem(sideGame, x)).ToList();

            return new GameLeaderBoardsGroup
            {
                Items = items
            };
        }

        protected GameLeaderBoardItem GetLeaderBoardItem(GameChallenge sideGame, GameStage leaderBoard)
        {
            // The header row is always first, so a stage with three entries gives four rows and a
            // stage with no entries still gives one.
            var items = new List<ViewItem>(){new GameLeaderBoardEntryHeaderItem{GameFormat = sideGame.GameFormat}};

            if (leaderBoard?.LeaderBoardEntries != null)
            {
                foreach (var entry in leaderBoard.LeaderBoardEntries)
                {
                    // A missing player profile passes a null avatar URI to the repository.
                    var userPhotoUrl = PhotoRespository.GetPhotoWebUrl(entry.PlayerProfile?.AvatarUri);

                    items.Add(new GameLeaderBoardEntryGolferItem
                    {
                        Data = entry,
                        UserPhotoUrl = userPhotoUrl
                    });
                }
            }

            return new GameLeaderBoardItem()
            {
                Data = leaderBoard,
                GameIconUrl = sideGame?.GameIconUrl,
                LeaderBoardItems = items
            };
        }
    }
}
