/*
 * Shows a list of payouts. NewInstance stores a side-games task and the outing round detail, and
 * OnCreateView hands both to a new PayoutsViewModel after the recycler has its layout manager,
 * then calls Initialize. UpdateUi keeps the list it is given and sets a new PayoutsAdapter on each
 * call.
 */
using Android.OS;
using Android.Views;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.CoursePlay.ViewModels.GamesChallenges;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;
using System.Collections.Generic;
using System.Threading.Tasks;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.GamesChallenges
{
    using GamesChallenges = CyleRa.Compete.Services.CoursePlay.Models.GamesChallenges;

    public class PayoutsFragment : BaseXFragment, IPayoutsViewManager
    {
        public PayoutsViewModel ViewModel { get; set; }
        public IList<PayoutsViewItem> PayoutsList { get; set; }
        /// <summary>
        /// Kept as an unawaited task; this fragment only passes it on to the view model.
        /// </summary>
        public Task<GamesChallenges> SideGamesTask { get; set; }
        public GolfOutingRoundDetail OutingRoundDetail { get; set; }

        public RecyclerView PayoutsRecycler { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public static PayoutsFragment NewInstance(
            Task<GamesChallenges> sideGamesTask, GolfOutingRoundDetail outingRoundDetail)
        {
            return new PayoutsFragment
            {
                SideGamesTask = sideGamesTask,
                OutingRoundDetail = outingRoundDetail,
            };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_payouts, container, false);

            PayoutsRecycler = view.FindViewById<RecyclerView>(Resource.Id.payouts_recyclerView);
            PayoutsRecycler.SetLayoutManager(new LinearLayoutManager(Context));

            // PayoutsRecycler is assigned before this, so UpdateUi has a recycler to set its
            // adapter on.
            ViewModel = CreateViewModel();
            ViewModel.Initialize();

            return view;
        }

        public PayoutsViewModel CreateViewModel()
        {
            return new PayoutsViewModel(SideGamesTask, OutingRoundDetail, this);
        }

        public void UpdateUi(IList<PayoutsViewItem> payoutsList)
        {
            PayoutsList = payoutsList;

            var adapter = new PayoutsAdapter(PayoutsList);
            PayoutsRecycler.SetAdapter(adapter);
        }

        /// <summary>
        /// Has no await, so it finishes synchronously and returns a completed task holding the
        /// permission check's result.
        /// </summary>
        public async Task<bool> HasNotificationPermissionAsync()
        {
            return NotificationUtil.HasNotificationPermission(Context);
        }
    }
}
