/*
 * Abstract stats page hosted inside a BaseCoursePlayStatsFragment that shows a list of stat rows
 * in a pull-to-refresh layout. OnCreateView binds the recycler, registers itself as the refresh
 * listener and asks the subclass for a CoursePlayStatsViewModel. The view model is loaded on every
 * resume and every pull-to-refresh. It reports back through the view-manager methods, which swap
 * the adapter's items, toggle the parent's login message or show progress.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.SwipeRefreshLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using CyleRa.Compete.Features.CoursePlay.Models.Stats;
using CyleRa.Compete.Features.CoursePlay.ViewModels.Stats;
using CyleRa.Compete.Util;
using View = Android.Views.View;


namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Stats
{
    public abstract class BaseStatsDetailFragment : Fragment,
        ICoursePlayStatsViewManager, ISwipeRefreshContainer, SwipeRefreshLayout.IOnRefreshListener
    {
        #region ISwipeRefreshContainer Implementation

        public SwipeRefreshLayout SwipeRefresh { get; set; }

        #endregion

        #region Requires Binding

        /// <summary>
        /// Set in OnCreateView, so it is null before the first view exists, which is why OnResume
        /// checks for null.
        /// </summary>
        protected CoursePlayStatsViewModel viewModel;
        protected bool initAnimation;
        protected StatsAdapter statsAdapter;
        RecyclerView statsRecycler;

        #endregion

        #region Parent Fragment

        /// <summary>
        /// Null when hosted by any other parent, so its callers use null-conditional calls.
        /// </summary>
        protected BaseCoursePlayStatsFragment Parent => ParentFragment as BaseCoursePlayStatsFragment;

        #endregion

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.cp_stats_detail_content, container, false);

            statsRecycler = view.FindViewById<RecyclerView>(Resource.Id.cp_stats_detail_content);
            // The layout's root must be a SwipeRefreshLayout; otherwise SwipeRefresh is null and
            // the next line throws.
            SwipeRefresh = view as SwipeRefreshLayout;
            SwipeRefresh.SetOnRefreshListener(this);

            viewModel = CreateViewModel();

            SetupRecyclerView();
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            viewModel?.Load();
        }

        /// <summary>
        /// Create an instance of <see cref="CoursePlayStatsViewModel"/>.
        /// </summary>
        /// <returns>The instantiated stats view model.</returns>
        protected abstract CoursePlayStatsViewModel CreateViewModel();

        protected virtual void SetupRecyclerView()
        {
            statsAdapter = new StatsAdapter();
            statsRecycler.SetLayoutManager(new LinearLayoutManager(Context));
            statsRecycler.SetAdapter(statsAdapter);
        }

        #region ICoursePlayStatsViewManager Implementation

        /// <summary>
        /// The three texts are not used here; only the parent's login message is shown.
        /// </summary>
        public virtual void RequireAuthentication(string loginToViewStatisticsTitle, string loginToViewStatisticsMessage, string loginToViewStatisticsAction)
        {
            Parent?.ShowOrHideLoginScreenMessage(true);
        }

        /// <summary>
        /// A full replacement with a whole-list notify, which also hides any login message the
        /// parent was showing.
        /// </summary>
        public virtual void OnRefresh(List<StatsItemBase> items)
        {
            Parent?.ShowOrHideLoginScreenMessage(false);
            statsAdapter.items = items;
            statsAdapter.NotifyDataSetChanged();
        }

        public virtual void ShowRoundHistory()
        {
            var intent = new Intent(Context, typeof(RoundHistoryActivity));
            StartActivity(intent);
        }

        public virtual void IsBusy(bool isBusy)
        {
            this.ShowOrHideProgress(isBusy);
        }

        #endregion

        #region SwipeRefreshLayout.IOnRefreshListener Implementation

        /// <summary>
        /// Pull-to-refresh simply reloads through the same path as OnResume.
        /// </summary>
        public virtual void OnRefresh()
        {
            viewModel.Load();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            viewModel?.Dispose();
            base.Dispose(disposing);
        }
    }
}
