/*
 * Shows the current round's golfers and their scores in a list, with hole navigation, finish-round
 * and view-scorecard buttons. OnCreate resolves the round game manager and builds the golfers view
 * model, passing this fragment as its view manager so the model can call back
 * OnPlayerScoresUpdated and ShowScoreUpdateView. OnCreateView binds the controls and the list
 * adapter. Button taps are wired only between OnResume and OnPause, and they run the action
 * properties that a host assigns. Subclasses supply the photo repository and the score-edit
 * dialog.
 */
namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    using System;
    using System.Collections.Generic;

    using Android.OS;
    using Android.Views;
    using Android.Widget;

    using AndroidX.RecyclerView.Widget;
    using AndroidX.SwipeRefreshLayout.Widget;

    using FFImageLoading;
    using FFImageLoading.Transformations;
    using FFImageLoading.Work;

    using CyleRa.Compete.Base.ViewModels;
    using CyleRa.Compete.Bootstrapping;
    using CyleRa.Compete.CoursePlay.Models;
    using CyleRa.Compete.CoursePlay.ViewManagers;
    using CyleRa.Compete.CoursePlay.ViewModels;
    using CyleRa.Compete.Droid.Base;
    using CyleRa.Compete.Droid.Common.Scorecard;
    using CyleRa.Compete.Droid.Features.CoursePlay.ViewHolders;
    using CyleRa.Compete.Droid.Util;
    using CyleRa.Compete.Library;
    using CyleRa.Compete.Services.CoursePlay.Interfaces;
    using CyleRa.Compete.Services.CoursePlay.Models;
    using CyleRa.Compete.Util;
    using CyleRa.Mobile.AppTheme.Droid;
    using CyleRa.Social.Media;

    public abstract class BaseScoringSummaryFragment : BaseFragment, IRoundScoringGolfersViewManager, ISwipeRefreshContainer
    {
        #region Properties

        /// <summary>
        /// Read inside CreateGolfersViewModel during OnCreate, so a subclass must be able to return
        /// it before any view exists.
        /// </summary>
        protected abstract IBitmapPhotoRepository PhotoRepository { get; }
        protected IRoundGameManager RoundGameManager { get; set; }

        protected RoundScoringGolfersViewModel GolfersViewModel { get; set; }

        protected GolferScoresAdapter GolfersAdapter { get; set; }

        public SwipeRefreshLayout SwipeRefresh { get; protected set; }

        public TextView CurrentHoleLabel { get; protected set; }

        public Button PreviousHoleButton { get; protected set; }

        public Button NextHoleButton { get; protected set; }

        public Button FinishRoundButton { get; protected set; }

        public TextView ParLabel { get; protected set; }

        public TextView HandicapLabel { get; protected set; }

        public TextView DistanceValueLabel { get; protected set; }

        public TextView DistanceUnitLabel { get; protected set; }

        public Button ViewScorecardButton { get; protected set; }

        public RecyclerView RecyclerView { get; protected set; }

        /// <summary>
        /// Set by the host. Each button handler invokes its action only if it is non-null, so an
        /// unassigned action makes the button do nothing.
        /// </summary>
        public Action SelectPreviousHole { get; set; }

        public Action SelectNextHole { get; set; }

        public Action FinishRound { get; set; }

        public Action ViewFullScorecard { get; set; }

        #endregion Properties

        #region Fragment Lifecycle

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Must be assigned before CreateGolfersViewModel, which passes it to the view model
            // constructor.
            this.RoundGameManager = Locator.Get<IRoundGameManager>();
            this.GolfersViewModel = this.CreateGolfersViewModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var root = inflater.Inflate(Resource.Layout.fragment_scoring_summary, container, false);

            // SetupView must come first, because SetupRecyclerView and SetupActionButtons use the
            // RecyclerView and ViewScorecardButton it looks up.
            this.SetupView(root);
            this.SetupRecyclerView();
            this.SetupActionButtons();

            return root;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Releases the golfers view model created in OnCreate along with the fragment.
            this.GolfersViewModel.Dispose();
        }

        public override void OnResume()
        {
            base.OnResume();

            // Subscribing here and unsubscribing in OnPause keeps one handler per button across
            // repeated resume and pause cycles, and ignores taps while paused.
            this.PreviousHoleButton.Click += this.PreviousHoleButtonPressed;
            this.NextHoleButton.Click += this.NextHoleButtonPressed;
            this.FinishRoundButton.Click += this.FinishRoundButtonPressed;
            this.ViewScorecardButton.Click += this.ViewScorecardButtonPressed;
        }

        public override void OnPause()
        {
            base.OnPause();

            this.PreviousHoleButton.Click -= this.PreviousHoleButtonPressed;
            this.NextHoleButton.Click -= this.NextHoleButtonPressed;
            this.FinishRoundButton.Click -= this.FinishRoundButtonPressed;
            this.ViewScorecardButton.Click -= this.ViewScorecardButtonPressed;
        }

        #endregion Fragment Lifecycle

        #region Setup

        /// <summary>
        /// Virtual so subclasses can build a different view model. This fragment is passed as the
        /// view manager that receives its callbacks.
        /// </summary>
        protected virtual RoundScoringGolfersViewModel CreateGolfersViewModel()
        {
            return new RoundScoringGolfersViewModel(this, this.RoundGameManager, this.PhotoRepository);
        }
        
        protected void SetupView(View view)
        {
            this.CurrentHoleLabel = view.FindViewById<TextView>(Resource.Id.label_current_hole);
            this.PreviousHoleButton = view.FindViewById<Button>(Resource.Id.btn_prev_hole);
            this.NextHoleButton = view.FindViewById<Button>(Resource.Id.btn_next_hole);
            this.FinishRoundButton = view.FindViewById<Button>(Resource.Id.btn_finish_round);
            this.ParLabel = view.FindViewById<TextView>(Resource.Id.label_hole_par);
            this.HandicapLabel = view.FindViewById<TextView>(Resource.Id.label_hole_handicap);
            this.DistanceValueLabel = view.FindViewById<TextView>(Resource.Id.label_distance_value);
            this.DistanceUnitLabel = view.FindViewById<TextView>(Resource.Id.label_distance_unit);
            this.ViewScorecardButton = view.FindViewById<Button>(Resource.Id.btn_view_scorecard);
            this.RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recycler_view);
        }

        protected void SetupRecyclerView()
        {
            RecyclerView.LayoutManager layoutManager = new LinearLayoutManager(this.Context);
            this.RecyclerView.SetLayoutManager(layoutManager);
            this.RecyclerView.SetItemAnimator(new DefaultItemAnimator());

            // The adapter starts with null Items, so the list shows zero rows until
            // OnPlayerScoresUpdated assigns them.
            GolfersAdapter = new GolferScoresAdapter();
            this.RecyclerView.SetAdapter(GolfersAdapter);
        }

        protected void SetupActionButtons()
        {
            this.ViewScorecardButton.SetTextColor(DroidColors.BrandSecondary);
        }

        #endregion Setup

        #region Event Handlers

        protected void PreviousHoleButtonPressed(object sender, EventArgs e)
        {
            this.SelectPreviousHole?.Invoke();
        }

        protected void NextHoleButtonPressed(object sender, EventArgs e)
        {
            this.SelectNextHole?.Invoke();
        }

        protected void FinishRoundButtonPressed(object sender, EventArgs e)
        {
            this.FinishRound?.Invoke();
        }

        protected void ViewScorecardButtonPressed(object sender, EventArgs e)
        {
            this.ViewFullScorecard?.Invoke();
        }
        
        #endregion Event Handlers

        #region User Interface

        public virtual void IsBusy(bool isBusy)
        {
            // Virtual so subclasses can show busy state differently from the fragment progress
            // helper.
            FragmentUtil.ShowOrHideProgress(this, isBusy);
        }

        public void OnPlayerScoresUpdated()
        {
            // Replaces the whole list with the view model's current items and then refreshes the
            // recycler view, rather than updating single rows.
            this.GolfersAdapter.Items = this.GolfersViewModel.GolferScoreItems;
            this.RefreshViewAdapterSafely(this.RecyclerView);
        }

        /// <summary>
        /// Subclasses decide how the score-edit UI is shown for the golfer and hole described by
        /// the change context.
        /// </summary>
        public abstract void ShowScoreUpdateView(HoleScoreChange scoreChangeContext);

        #endregion User Interface

        #region Support Types

        /// <summary>
        /// Binds GolferScoreItem entries to PlayerScoreViewHolder rows. The fragment replaces Items
        /// as a whole.
        /// </summary>
        protected class GolferScoresAdapter : RecyclerView.Adapter
        {
            public IList<GolferScoreItem> Items {get; set;}

            public override int ItemCount
            {
                // A null list counts as zero rows, so no position is bound before items are set.
                get { return this.Items?.Count ?? 0; }
            }

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                var layout = Resource.Layout.fragment_scoring_summary_recycler_item;
                var view = LayoutInflater.From(parent.Context).Inflate(layout, parent, false);

                return new PlayerScoreViewHolder(view);
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                // The holder reset runs before rebinding and TryConfigure runs after, whether or
                // not the holder is a PlayerScoreViewHolder.
                ViewHolderUtil.TryPrepareForReuse(holder);

                var item = Items[position];

                var viewHolder = holder as ViewHolders.PlayerScoreViewHolder;
                if (viewHolder != null)
                {
                    viewHolder.UserNameLabel.Text = item.NameText;
                    viewHolder.ScoreLabel.Text = item.ScoreText;

                    viewHolder.ActionButton.Text = item.ActionText;
                    // The row's action button runs the item's own Click delegate. It is replaced
                    // on each bind, so a recycled row does not keep a previous golfer's action.
                    viewHolder.ActionButtonClicked = item.Click;
                    viewHolder.ActionButton.Enabled = item.Enabled;
                    // Initials are shown first as a fallback. The photo load below hides them only
                    // once the image succeeds.
                    viewHolder.UserInitialsView.Visibility = ViewStates.Visible;
                    viewHolder.UserInitialsView.SetValue(item.InitialsText);

                    if (!string.IsNullOrWhiteSpace(item.UserPhotoUrl))
                    {
                        viewHolder.UserImageView.Visibility = ViewStates.Visible;
                        // Image load callbacks may arrive off the main thread, so visibility
                        // changes are posted to the UI thread.
                        void Hide(bool hidden)
                            => CyleRa.Social.ViewModels.Utils.ThreadingUtil.RunOnUiThread(
                                () => viewHolder.UserInitialsView.Visibility
                                    = hidden ? ViewStates.Gone : ViewStates.Visible);

                        // Example: a photo URL that fails to load leaves the initials visible. A
                        // successful load shows a circle-cropped photo and hides the initials.
                        ImageService.Instance
                            .LoadUrl(item.UserPhotoUrl)
                            .Transform(new CircleTransformation())
                            .Success(() => Hide(true))
                            .Error(ex => Hide(false))
                            .Into(viewHolder.UserImageView);
                    }
                    else
                    {
                        // Without a URL the image view is hidden, so a recycled row does not keep
                        // showing a previous golfer's photo.
                        viewHolder.UserInitialsView.Visibility = ViewStates.Visible;
                        viewHolder.UserImageView.Visibility = ViewStates.Gone;
                    }

                    // The score icon is looked up from the item's score image value using the
                    // row's context.
                    var image = ScoreImageUtil.GetImage(item.ScoreImage,holder.ItemView.Context);
                    viewHolder.ScoreImageView.SetImageDrawable(image);
                }

                ViewHolderUtil.TryConfigure(holder, item,true);
            }
        }

        #endregion Support Types
    }
}
