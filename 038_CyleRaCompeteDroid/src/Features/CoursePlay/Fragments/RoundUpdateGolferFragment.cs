/*
 * Screen for editing one golfer of a round: a RecyclerView of rows from a
 * RoundUpdateGolferViewModel and a single primary action button. The golfer is taken from the
 * shared course-play data container at construction, so it is known before any view exists. It is
 * exposed as GolferItem on the view-manager interface that the view model receives. OnCreateView
 * builds the view model, then the toolbar and button, then the list. The button forwards taps to
 * the view model, which reports back through IsBusy, UpdateUi and CloseView.
 * RoundUpdateGolferFragment supplies the two services from the Locator.
 */
using System;

using Android.OS;
using Android.Views;
using Android.Widget;

using AndroidX.RecyclerView.Widget;

using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;
using CyleRa.Compete.Util;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.Models;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public abstract class BaseRoundUpdateGolferFragment : BaseFragment, IRoundUpdateGolferViewManager
    {
        #region Protected Properties

        protected RoundUpdateGolferViewModel ViewModel { get; set; }

        protected RoundUpdateGolferAdapter Adapter { get; set; }
        protected RecyclerView RecyclerView { get; set; }
        protected TextView PrimaryTextLabel { get; set; }
        protected Button PrimaryActionButton { get; set; }

        #endregion

        #region Locator Services

        protected abstract IRoundGameManager RoundGameManager { get; }
        protected abstract IRoundScoringService RoundScoringService { get; }

        #endregion

        #region Life Cycle

        public BaseRoundUpdateGolferFragment()
        {
            // Reading the item in the constructor makes a missing item fail as soon as the
            // fragment is instantiated, with ArgumentNullException. Android also calls this
            // parameterless constructor when it re-creates the fragment, so the item under
            // RoundGolferItemKey must still be there then.
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            dataContainer.TryGet("RoundGolferItemKey", out RoundGolferItem golferItem);
            GolferItem = golferItem
                            ?? throw new ArgumentNullException("golferItem");
        }


        public override View OnCreateView(
            LayoutInflater inflater,
            ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = inflater.Inflate(
                Resource.Layout.round_setup_update_player,
                container,
                false);

            // SetupView reads TitleText and SetupButtons reads PrimaryActionTitle from the view
            // model, so the view model has to exist before either runs.
            ViewModel = CreateViewModel();

            SetupView(view);
            SetupButtons();
            SetupRecyclerView();

            return view;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // A view model that was never created is skipped, and nothing is disposed on the finalizer path.
            if (disposing)
                ViewModel?.Dispose();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Assumes OnCreateView has already created the view model; this is called on every
            // resume.
            ViewModel.ViewActivated();
        }

        #endregion

        #region Protected Helpers

        protected virtual RoundUpdateGolferViewModel CreateViewModel()
            => new RoundUpdateGolferViewModel(
                this,
                RoundGameManager,
                RoundScoringService);

        protected virtual void SetupView(View view)
        {
            // The title is read once here; UpdateUi does not touch the toolbar, so later changes
            // to TitleText are not shown.
            InitToolbar(view, ViewModel.TitleText, true);

            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.ActionList);

            // Assigned here so that SetupButtons, which runs next, can style it and attach the
            // click handler.
            PrimaryActionButton = view.FindViewById<Button>(Resource.Id.PrimaryActionButton);
        }

        protected void SetupButtons()
        {
            // The label is set only once; UpdateUi afterwards only toggles Enabled.
            PrimaryActionButton.Text = ViewModel.PrimaryActionTitle;

            ThemingUtil.ApplyStyle(
                PrimaryActionButton,
                ControlStyle.Primary,
                TextStyle.Body);

            // Attached once per OnCreateView, to the freshly inflated button, so a recreated view
            // gets its own subscription.
            PrimaryActionButton.Click += PrimaryButtonPressed;
        }

        protected virtual void SetupRecyclerView()
        {
            RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(Context);
            RecyclerView.SetLayoutManager(layoutManager);
            RecyclerView.SetItemAnimator(new DefaultItemAnimator());

            Adapter = new RoundUpdateGolferAdapter(ViewModel);
            RecyclerView.SetAdapter(Adapter);
        }

        protected void PrimaryButtonPressed(object sender, System.EventArgs e)
        {
            // The fragment only forwards the tap; the action itself is carried out by the view
            // model.
            ViewModel.PerformPrimaryAction();
        }

        #endregion

        #region IRoundUpdateGolferViewManager Members

        /// <summary>
        /// Set only in the constructor, where a null value throws, so it is never null afterwards.
        /// </summary>
        public RoundGolferItem GolferItem { get; }

        public void IsBusy(bool isBusy) => IsBusySpinnerDialogFragment.IsBusy(Activity, isBusy);

        public void UpdateUi()
        {
            RefreshViewAdapterSafely(RecyclerView);
            // Enabled follows the view model's flag on every update, so the button matches
            // whatever the view model last reported.
            PrimaryActionButton.Enabled = ViewModel.PrimaryActionEnabled;
        }

        public void CloseView() => Activity?.Finish();

        #endregion
    }

    public class RoundUpdateGolferFragment : BaseRoundUpdateGolferFragment
    {
        protected override IRoundGameManager RoundGameManager
            => Locator.Get<IRoundGameManager>();
        protected override IRoundScoringService RoundScoringService
            => Locator.Get<IRoundScoringService>();
    }
}
