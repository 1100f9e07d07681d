/*
 * Screen for managing the golfers in a round: a swipe-menu RecyclerView lists golfer items from a
 * RoundManageGolfersViewModel. The abstract base builds the view model from four services that
 * subclasses provide. It creates the view model in OnCreateView, before the view and list are set
 * up, and notifies it on every resume. The view model drives the screen back through the
 * view-manager members: busy spinner, list rebuild, opening a golfer's detail screen and closing.
 * RoundManageGolfersFragment is the concrete version, which resolves the services from the
 * Locator.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AndroidX.RecyclerView.Widget;

using Com.Teldazo.Smrv;

using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Social.Media;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public abstract class BaseRoundManageGolfersFragment : BaseFragment, IRoundManageGolfersViewManager
    {
        #region Abstract Properties

        protected abstract IRoundGameManager RoundGameManager { get; }
        protected abstract IRoundScoringService RoundScoringService { get; }
        protected abstract IGolfCoursesService CoursesService { get; }
        protected abstract IBitmapPhotoRepository PhotoRepository { get; }

        #endregion

        #region Protected Properties

        protected RoundManageGolfersViewModel ViewModel { get; set; }
        protected RoundManageGolfersAdapter Adapter { get; set; }
        protected RecyclerView.LayoutManager LayoutManager { get; set; }
        protected SwipeMenuRecyclerView RecyclerView { get; set; }
        #endregion

        public override View OnCreateView(
            LayoutInflater inflater,
            ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = inflater.Inflate(
                Resource.Layout.common_list_item,
                container,
                false);

            // Created before SetupView and SetupRecyclerView because the adapter is constructed
            // with it.
            ViewModel = CreateViewModel();

            SetupView(view);
            SetupRecyclerView();

            return view;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // ViewModel is null if the view was never created, so there is nothing to dispose then.
            ViewModel?.Dispose();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Assumes OnCreateView has already created the view model; this runs on every resume,
            // not only the first.
            ViewModel.ViewActivated();
        }

        #region Protected Helpers

        protected virtual RoundManageGolfersViewModel CreateViewModel()
            => new RoundManageGolfersViewModel(
                this,
                RoundGameManager,
                RoundScoringService,
                CoursesService,
                PhotoRepository);

        protected virtual void SetupView(View view)
        {
            InitToolbar(view, TextResource.ManageGolfers, true);

            // The layout must contain a SwipeMenuRecyclerView with id ActionList, because
            // SetupRecyclerView uses it right after.
            RecyclerView = view.FindViewById<SwipeMenuRecyclerView>(Resource.Id.ActionList);
        }

        protected virtual void SetupRecyclerView()
        {
            // Kept in a property so that OnGolferItemsUpdated can reattach this same instance.
            LayoutManager = new LinearLayoutManager(Context);
            RecyclerView.SetLayoutManager(LayoutManager);
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());

            Adapter = new RoundManageGolfersAdapter(ViewModel);
            RecyclerView.SetAdapter(Adapter);
        }

        #endregion

        #region IRoundManageGolfersViewManager Members

        public void IsBusy(bool isBusy) => IsBusySpinnerDialogFragment.IsBusy(Activity, isBusy);

        public void OnGolferItemsUpdated()
        {
            // Detaching the adapter and layout manager and then attaching the same ones again
            // makes RecyclerView drop its current item views and lay the list out from scratch,
            // instead of reusing rows built for the old items.
            RecyclerView.SetAdapter(null);
            RecyclerView.SetLayoutManager(null);

            RecyclerView.SetAdapter(Adapter);
            RecyclerView.SetLayoutManager(LayoutManager);

            RefreshViewAdapterSafely(RecyclerView);
        }

        public void ShowGolferItemDetail(RoundGolferItem golferItem)
        {
            // The update screen's fragment reads its golfer from the course-play data container in
            // its constructor, not from this call, so the item must be stored there under
            // RoundGolferItemKey before that fragment is created.
            RoundUpdateGolferActivity.Start(Activity, golferItem);
        }

        /// <summary>
        /// When the fragment is detached, Activity is null and nothing happens.
        /// </summary>
        public void CloseView() => Activity?.Finish();

        #endregion
    }


    /// <summary>
    /// Every service getter resolves from the Locator on each access, so the view model receives
    /// whatever is registered at the moment CreateViewModel runs.
    /// </summary>
    public class RoundManageGolfersFragment : BaseRoundManageGolfersFragment
    {
        protected override IRoundGameManager RoundGameManager
            => Locator.Get<IRoundGameManager>();
        protected override IRoundScoringService RoundScoringService
            => Locator.Get<IRoundScoringService>();
        protected override IGolfCoursesService CoursesService
            => Locator.Get<IGolfCoursesService>();
        protected override IBitmapPhotoRepository PhotoRepository
            => Locator.Get<IBitmapPhotoRepository>();
    }
}
