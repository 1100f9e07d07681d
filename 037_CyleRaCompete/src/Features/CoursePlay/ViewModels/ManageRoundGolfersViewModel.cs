using System;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Util;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Customer.SocialInteraction;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;
using CyleRa.Social.Media;

namespace CyleRa.Compete.Features.CoursePlay.ViewModels
{
    public interface IManageRoundGolfersViewManager : IBaseViewManager, IProgressViewManager
    {
        void UpdateUi(IList<ViewItem> groupViewItemList, bool forceUpdate = false);

        void ShowAddGolferView(
            IList<RecentSocialInteractionProfileEntryBase> playerList,
            IList<RecentSocialInteractionProfileEntryBase> blockedPlayers,
            long groupId,
            string title,
            int selectionLimit,
            string disclaimerText = null);

        void ShowShareRoundView();

        void ShowSideGameView();

        void OpenRoundManageGolfers(RoundGolferItem golferItem);

        void OpenChangeGroup(long currentGroupId,
            IList<GolfOutingRoundTeeGroup> groups,
            RecentSocialInteractionProfileEntryBase golferProfile,
            RoundGolferItem golferItem);
    }

    /// <summary>
    /// The round's golfers by tee group, with rows to add a group, share the round and open its
    /// side games. Golfers picked for a group are listed under it.
    /// </summary>
    public class ManageRoundGolfersViewModel : BaseViewModel
    {
        /// <summary>
        /// A tee group holds at most four golfers.
        /// </summary>
        protected const int GroupSize = 4;

        protected IManageRoundGolfersViewManager ViewManager => BaseViewManager as IManageRoundGolfersViewManager;

        protected IRoundGameManager RoundGameManager { get; }

        protected IBitmapPhotoRepository PhotoRepository { get; }

        protected IDictionary<long, IList<RecentSocialInteractionProfileEntryBase>> SelectedGolfers { get; } = new Dictionary<long, IList<RecentSocialInteractionProfileEntryBase>>();

        public int PlayerCount => (RoundGameManager.RoundGame?.PlayerRounds?.Count ?? 0) + SelectedGolfers.Values.Sum(x => x.Count);

        public bool ShowLoadingSpinner { get; protected set; }

        public ManageRoundGolfersViewModel(IManageRoundGolfersViewManager viewManager) : base(viewManager)
        {
            RoundGameManager = Locator.Get<IRoundGameManager>();
            PhotoRepository = Locator.Get<IBitmapPhotoRepository>();
        }

        /// <summary>
        /// The list is rebuilt whenever the round game is loaded (a round just started) or refreshed
        /// (a golfer moved to another group), until the view model is disposed.
        /// </summary>
        public void Initialize()
        {
            RoundGameManager.RoundGameLoaded += OnRoundGameUpdated;
            RoundGameManager.RoundGameUpdated += OnRoundGameUpdated;
            ReloadData(true);
        }

        public override void Dispose()
        {
            RoundGameManager.RoundGameLoaded -= OnRoundGameUpdated;
            RoundGameManager.RoundGameUpdated -= OnRoundGameUpdated;
            base.Dispose();
        }

        protected void OnRoundGameUpdated(object sender, EventArgs e) => ReloadData(false);

        public void ReloadData(bool forceUpdate)
        {
            var items = new List<ViewItem>();
            var rounds = RoundGameManager.RoundGame?.PlayerRounds?.AllRounds ?? new List<Services.GraphApi.Models.PlayerRound>();
            var groupIds = rounds.Select(x => (long)(x.TeeGroupId ?? 0)).Concat(SelectedGolfers.Keys).Distinct().ToList();

            foreach (var groupId in groupIds)
            {
                var golferItems = new List<ViewItem>();
                foreach (var playerRound in rounds.Where(x => (x.TeeGroupId ?? 0) == groupId))
                {
                    var customerProfile = playerRound.GetMainCustomerProfile();
                    var golferItem = new RoundGolferItem
                    {
                        Data = customerProfile,
                        PlayerRound = playerRound,
                        UserPhotoUrl = PhotoRepository?.GetPhotoWebUrl(customerProfile?.AvatarUri),
                        IsCaptain = playerRound.IsCaptain(),
                        Clickable = true
                    };
                    golferItem.Click = () => RunOnUiThread(() => OpenGolfer(golferItem, groupId));
                    golferItems.Add(golferItem);
                }

                if (SelectedGolfers.TryGetValue(groupId, out var selected))
                {
                    foreach (var profile in selected.OfType<RecentSocialInteractionCustomerProfileEntry>())
                    {
                        golferItems.Add(new SetupGolferItem
                        {
                            Data = profile.CustomerProfile,
                            UserPhotoUrl = PhotoRepository?.GetPhotoWebUrl(profile.CustomerProfile?.AvatarUri)
                        });
                    }
                }

                items.Add(new SetupManageGolfersItem { GolferItems = golferItems });
            }

            var newGroupId = groupIds.Count == 0 ? 1 : groupIds.Max() + 1;
            items.Add(new AddGolfersGroupItem
            {
                Title = TextResource.AddGolfersTitle,
                Description = TextResource.AddGolfersCopy,
                Click = () => RunOnUiThread(() => ViewManager.ShowAddGolferView(
                    new List<RecentSocialInteractionProfileEntryBase>(),
                    new List<RecentSocialInteractionProfileEntryBase>(),
                    newGroupId,
                    TextResource.AddGolfersTitle,
                    GroupSize))
            });
            items.Add(new ShareRoundItem
            {
                Title = "Share round",
                Description = "Invite golfers to join this round",
                Click = () => RunOnUiThread(ViewManager.ShowShareRoundView)
            });
            items.Add(new SideGameItem
            {
                Title = TextResource.SideGamesSelectTitle,
                Click = () => RunOnUiThread(ViewManager.ShowSideGameView)
            });

            RunOnUiThread(() => ViewManager.UpdateUi(items, forceUpdate));
        }

        /// <summary>
        /// A golfer of an outing round, which is played in tee groups, is moved to another group;
        /// any other golfer's round details open.
        /// </summary>
        protected void OpenGolfer(RoundGolferItem golferItem, long groupId)
        {
            var roundGame = RoundGameManager.RoundGame;
            if (roundGame?.GolfOutingRound != null)
            {
                ViewManager.OpenChangeGroup(groupId, roundGame.TeeGroups, null, golferItem);
                return;
            }

            // The golfer's page lists the tees of the round's course, from the course's details.
            ExecuteLoadingTask(async () =>
            {
                golferItem.GolfCourse ??= await Locator.Get<Services.GraphApi.Interfaces.IGolfCoursesService>().GetGolfCourseDetailAsync(golferItem.PlayerRound.GolfCourseId);
                RunOnUiThread(() => ViewManager.OpenRoundManageGolfers(golferItem));
            });
        }

        public void SetGolfers(long groupId, IList<RecentSocialInteractionProfileEntryBase> golferProfiles)
        {
            SelectedGolfers[groupId] = golferProfiles ?? new List<RecentSocialInteractionProfileEntryBase>();
            ReloadData(true);
        }
    }
}
