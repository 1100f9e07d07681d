using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.HandicapSync;
using CyleRa.Compete.Services.Pools;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer;

namespace CyleRa.Compete.Features.Settings.ViewModels
{
    /// <summary>
    /// Lists the accounts linked to the Compete account: the handicap index (its row opens the
    /// linked-handicap home) and the pools account; a single message row when there is none.
    /// </summary>
    public class ConnectedAccountsViewModel : BaseViewModel
    {
        public const string HandicapIndexTitle = "Handicap Index®";
        public const string PoolsTitle = "Pools";
        public const string NoAccountsTitle = "No connected accounts";
        public const string NoAccountsMessage = "Accounts you link to your Compete account will appear here.";

        protected IConnectedAccountsViewManager ViewManager { get; }

        protected IWKWPoolsService PoolsService { get; }

        protected IHandicapSyncService HandicapSyncService { get; }

        public ConnectedAccountsViewModel(IConnectedAccountsViewManager viewManager, IWKWPoolsService poolsService)
            : base(viewManager)
        {
            ViewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            PoolsService = poolsService ?? throw new ArgumentNullException(nameof(poolsService));
            HandicapSyncService = Locator.Get<IHandicapSyncService>();
        }

        public void Initialize()
        {
            ExecuteLoadingTask(InitializeAsync);
        }

        public async Task InitializeAsync()
        {
            var items = new List<ConnectedAccountsItem>();

            var accessGolfer = await HandicapSyncService.GetAccessGolferAsync();
            if (accessGolfer != null && accessGolfer.AccessStatus != AccessStatus.Undefined)
            {
                items.Add(new ConnectedAccountsItem
                {
                    Title = HandicapIndexTitle,
                    Detail = accessGolfer.GolferId,
                    Click = () => RunOnUiThread(ViewManager.ShowLinkedHandicapHome)
                });
            }

            var poolsAccount = await PoolsService.GetWKWAccountInfoAsync();
            if (poolsAccount != null)
            {
                items.Add(new ConnectedAccountsItem
                {
                    Title = PoolsTitle,
                    Detail = poolsAccount.WKWEmailAddress
                });
            }

            if (items.Count == 0)
            {
                items.Add(new NoAccountsItem { Title = NoAccountsTitle, EmptyMessage = NoAccountsMessage });
            }

            RunOnUiThread(() => ViewManager.LoadItems(items));
        }
    }
}
