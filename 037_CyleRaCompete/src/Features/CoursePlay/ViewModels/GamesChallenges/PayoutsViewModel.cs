using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;
using GamesChallengesModel = CyleRa.Compete.Services.CoursePlay.Models.GamesChallenges;

namespace CyleRa.Compete.Features.CoursePlay.ViewModels.GamesChallenges
{
    public interface IPayoutsViewManager : IBaseViewManager
    {
        void UpdateUi(IList<PayoutsViewItem> payoutsList);

        Task<bool> HasNotificationPermissionAsync();
    }

    public abstract class PayoutsViewItem : ViewItem
    {
    }

    public class PayoutHeaderItem : PayoutsViewItem
    {
        public string Title { get; set; }
    }

    /// <summary>
    /// One golfer's settled total; OwesColor marks a golfer who pays out.
    /// </summary>
    public class PayoutItem : PayoutsViewItem
    {
        public ChallengeTotalDistribution PayoutData { get; set; }

        public Color OwesColor { get; set; }
    }

    /// <summary>
    /// Shown while challenges of the round are still open.
    /// </summary>
    public class PayoutPendingItem : PayoutsViewItem
    {
        public bool HasNotificationPermission { get; set; }
    }

    public class PayoutEmptyItem : PayoutsViewItem
    {
    }

    /// <summary>
    /// Lists the round's payouts: the pending notice while a challenge is open, else each golfer's
    /// settled total from the games' challenge results, or the empty row when there are none.
    /// </summary>
    public class PayoutsViewModel : BaseViewModel
    {
        public static Color OwesTextColor { get; } = Color.FromArgb(0xDC, 0x26, 0x26);

        protected IPayoutsViewManager ViewManager => BaseViewManager as IPayoutsViewManager;

        protected Task<GamesChallengesModel> SideGamesTask { get; }

        protected GolfOutingRoundDetail OutingRoundDetail { get; }

        public IList<PayoutsViewItem> PayoutsList { get; protected set; }

        public PayoutsViewModel(Task<GamesChallengesModel> sideGamesTask, GolfOutingRoundDetail outingRoundDetail, IPayoutsViewManager viewManager) : base(viewManager)
        {
            SideGamesTask = sideGamesTask;
            OutingRoundDetail = outingRoundDetail;
        }

        public void Initialize()
        {
            ExecuteLoadingTask(async () =>
            {
                var sideGames = SideGamesTask == null ? null : await SideGamesTask;
                var pending = sideGames?.SideGames?
                    .SelectMany(x => x.GameStages ?? new List<CyleRa.Compete.Services.CoursePlay.Models.GameStage>())
                    .Any(x => x.ChallengeStatus == ChallengeStatus.Pending || x.ChallengeStatus == ChallengeStatus.Open) ?? false;

                var items = new List<PayoutsViewItem> { new PayoutHeaderItem { Title = "PAYOUTS" } };
                if (pending)
                {
                    items.Add(new PayoutPendingItem { HasNotificationPermission = await ViewManager.HasNotificationPermissionAsync() });
                }
                else
                {
                    var payouts = sideGames?.SideGames?
                        .SelectMany(x => x?.ChallengeResults ?? new List<ChallengeResult>())
                        .SelectMany(x => x.TotalDistributions ?? new List<ChallengeTotalDistribution>())
                        .Select(x => (PayoutsViewItem)new PayoutItem { PayoutData = x, OwesColor = OwesTextColor })
                        .ToList();
                    items.AddRange(payouts?.Count > 0 ? payouts : new List<PayoutsViewItem> { new PayoutEmptyItem() });
                }

                PayoutsList = items;
                RunOnUiThread(() => ViewManager.UpdateUi(PayoutsList));
            });
        }
    }
}
