using System.Collections.Generic;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Competitions.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.Competitions.Leaderboard;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Features.Competitions.ViewModels;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    /// <summary>
    /// The signed-in golfer's competitions: the strip of current ones and the list of past ones,
    /// each paged as its load-more cell shows.
    /// </summary>
    public abstract class BaseMyCompetitionsFragment : BaseXFragment, IMyCompetitionsViewManager
    {
        protected MyCompetitionsViewModel viewModel;
        protected CompetitionHomeAdapter adapter;

        protected RecyclerView RecyclerView => View?.FindViewById<RecyclerView>(Resource.Id.my_competitions_list);

        public abstract MyCompetitionsViewModel CreateViewModel();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_my_competitions, container, false);
            viewModel = CreateViewModel();
            viewModel.Initialize();
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            InitToolbar(view, "My Competitions");
            adapter = new CompetitionHomeAdapter
            {
                LoadMoreStripAction = viewModel.LoadMoreMyCompetition,
                LoadMoreListAction = viewModel.LoadMorePastCompetition
            };
            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            RecyclerView.SetAdapter(adapter);
            viewModel.Load();
        }

        public override void OnDestroy()
        {
            viewModel?.Dispose();
            base.OnDestroy();
        }

        public void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
        }

        public void CompetitionsResponse(List<BaseCompetitionHomeItem> items)
        {
            adapter.UpdateData(items);
        }

        public void LoadMoreMyCompetitionResponse(List<BaseCompetitionItem> items)
        {
            adapter.LoadMoreStripItems(items);
        }

        public void LoadMorePastCompetitionResponse(List<BaseCompetitionHomeItem> items)
        {
            adapter.LoadMoreItems(items);
        }

        public void RemoveLoadMoreMyCompetition()
        {
            adapter.RemoveStripLoadMore();
        }

        public void ShowCloseCompetition(long competitionId)
        {
            CloseCompetitionActivity.ShowCloseCompetition(Context, competitionId);
        }

        public void ShowCompetitionDetail(long competitionId)
        {
            CompetitionDetailActivity.ShowCompetitionDetails(Context, competitionId);
        }

        public void ShowLeaderboard(long competitionId)
        {
            LiveLeaderboardActivity.ShowLiveLeaderboardActivity(Context, competitionId);
        }
    }
}
