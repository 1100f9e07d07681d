/*
 * Shows the tee groups of the current round for one golfer item, so that golfer's group can be
 * changed. The constructor reads the golfer item from the shared course-play data container.
 * OnCreateView then builds a RoundUpdateGolferViewModel from the game manager and scoring service
 * that each subclass supplies, and fills a RecyclerView through ChangeGroupAdapter. The fragment
 * is also the view model's view manager, so the view model calls back into IsBusy, UpdateUi and
 * CloseView.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public abstract class BaseChangeGroupFragment : BaseXFragment, IRoundUpdateGolferViewManager
    {
        protected RoundUpdateGolferViewModel ViewModel { get; set; }
        protected ChangeGroupAdapter Adapter { get; set; }
        protected RecyclerView RecyclerView { get; set; }

        public BaseChangeGroupFragment()
        {
            // The golfer item has to be stored under this key before the fragment is constructed.
            // If the out value comes back null, the constructor throws.
            Locator.Get<ICoursePlayDataContainer>().TryGet<RoundGolferItem>("RoundGolferItemKey", out var golferItem);
            GolferItem = golferItem ?? throw new ArgumentNullException(nameof(golferItem));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.change_group_x_fragment, container, false);
            // The view model is created before SetupView and SetupRecyclerView because both read
            // from it: the toolbar title, and the adapter's view model argument.
            ViewModel = CreateViewModel();

            SetupView(view);
            SetupRecyclerView();

            return view;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Null-conditional because OnCreateView may never have run, so no view model may
            // exist.
            ViewModel?.Dispose();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Tells the view model every time the screen comes back to the foreground, not only
            // the first time.
            ViewModel.ViewActivated();
        }

        #region view model binding stuffs

        protected RoundUpdateGolferViewModel CreateViewModel()
        {
            // Passes this fragment as the view manager, which gives the view model access to
            // IsBusy, UpdateUi, CloseView and GolferItem.
            return new RoundUpdateGolferViewModel(this, RoundGameManager, RoundScoringService);
        }

        #endregion

        #region UI Setup

        protected virtual void SetupView(View view)
        {
            InitToolbar(view, ViewModel.TitleText);

            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
        }

        protected virtual void SetupRecyclerView()
        {
            RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(Context);
            RecyclerView.SetLayoutManager(layoutManager);
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());

            // The adapter gets the view model, the tee groups of the current round game and the
            // golfer item whose group is being changed.
            Adapter = new ChangeGroupAdapter(ViewModel, RoundGameManager.RoundGame.TeeGroups, GolferItem);
            RecyclerView.SetAdapter(Adapter);
        }

        #endregion

        #region Events

        protected void PrimaryButtonPressed(object sender, EventArgs e)
        {
            ViewModel.PerformPrimaryAction();
        }
        #endregion

        #region IProgressViewManager

        public void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
        }

        #endregion

        #region IRoundUpdateGolferViewManager

        /// <summary>
        /// Each subclass supplies these services, which keeps service resolution out of the shared
        /// screen logic.
        /// </summary>
        protected abstract IRoundGameManager RoundGameManager { get; }
        protected abstract IRoundScoringService RoundScoringService { get; }
        public RoundGolferItem GolferItem { get; }

        public void UpdateUi()
        {
            // Redraws the whole list after the view model reports a change.
            RefreshViewAdapterSafely(RecyclerView);
        }

        public void CloseView()
        {
            // Ends the hosting activity, which closes the screen. It does nothing if the fragment
            // is already detached.
            Activity?.Finish();
        }

        #endregion
    }
}
