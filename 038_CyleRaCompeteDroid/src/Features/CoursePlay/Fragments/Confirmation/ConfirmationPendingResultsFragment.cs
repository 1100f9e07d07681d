/*
 * Shows round results as a podium of the top three players above a list of player cards.
 * NewInstance stores the side-games task, round detail and an update callback. OnCreateView
 * creates a PendingResultsViewModel with this fragment as its view manager, looks up the views,
 * and only then calls Initialize, so updates find the views ready. UpdateUI runs the update
 * callback, then, when the podium is shown, fills the podium slots, sizes the list header from a
 * default height and the font scale, and installs a new adapter. It also registers for scroll
 * changes, which fade the podium as the list scrolls.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using CyleRa.Compete.Base;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.CoursePlay.ViewModels.GamesChallenges;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;
using Splat;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.Confirmation
{
    public class ConfirmationPendingResultsFragment : BaseXFragment, IPendingResultsViewManager, ViewTreeObserver.IOnScrollChangedListener
    {
        public GolfOutingRoundDetail OutingRoundDetail { get; set; }

        protected RecyclerView RecyclerView { get; set; }

        protected ConfirmationPendingResultsAdapter Adapter { get; set; }

        protected View BgGradientView { get; set; }

        protected View PositioningView { get; set; }

        protected View FirstPodiumView { get; set; }
        
        protected View SecondPodiumView { get; set; }

        protected View ThirdPodiumView { get; set; }

        protected ImageView CrownImage { get; set; }

        protected ImageView FirstPodiumImage { get; set; }

        protected ImageView SecondPodiumImage { get; set; }

        protected ImageView ThirdPodiumImage { get; set; }

        protected TextView FirstPodiumEarnings { get; set; }

        protected TextView SecondPodiumEarnings { get; set; }

        protected TextView ThirdPodiumEarnings { get; set; }

        protected Cylera.AmazingViews.Droid.TextCircleView FirstPodiumInitials { get; set; }

        protected Cylera.AmazingViews.Droid.TextCircleView SecondPodiumInitials { get; set; }

        protected Cylera.AmazingViews.Droid.TextCircleView ThirdPodiumInitials { get; set; }

        /// <summary>
        /// Passed unchanged to the view model in CreateViewModel; set only through NewInstance.
        /// </summary>
        protected Task<CyleRa.Compete.Services.CoursePlay.Models.GamesChallenges> SideGamesTask { get; set; }
               
        protected PendingResultsViewModel ViewModel { get; set; }

        /// <summary>
        /// Null until OnCreateView has created the view model.
        /// </summary>
        public PendingResultPlayerCard UserPlayerCard { get => ViewModel?.UserPlayerCard; }

        /// <summary>
        /// Header height in dip before adjustment; UpdateUI turns it into pixels.
        /// </summary>
        protected const int DefaultHeaderHeight = 180;

        /// <summary>
        /// Header height in pixels once UpdateUI has run. It is passed to the adapter and halved in
        /// OnScrollChanged to get the fade distance.
        /// </summary>
        public int HeaderHeight;

        /// <summary>
        /// Invoked at the start of every UpdateUI, including calls where the podium is not shown.
        /// </summary>
        public Action UpdatePresenterAction { get; set; }


        /// <summary>
        /// Values are passed as plain properties, which CreateViewModel and UpdateUI read later.
        /// </summary>
        public static ConfirmationPendingResultsFragment NewInstance(Task<CyleRa.Compete.Services.CoursePlay.Models.GamesChallenges> roundSideGamesTask, GolfOutingRoundDetail outingRoundDetail, Action updateAction)
        {
            return new ConfirmationPendingResultsFragment { SideGamesTask = roundSideGamesTask, OutingRoundDetail = outingRoundDetail, UpdatePresenterAction = updateAction };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.FragmentPlayoffsPendingResults, container, false);

            // The view model exists before the views are looked up, and Initialize runs only after
            // every view is assigned.
            ViewModel = CreateViewModel();

            SetupRecyclerView(view);

            SetupPodiumViews(view);

            SetupAnimationView(view);

            ViewModel.Initialize();

            return view;
        }

        /// <summary>
        /// Overridable so a subclass can supply a different view model; the fragment passes itself
        /// as the view manager.
        /// </summary>
        public virtual PendingResultsViewModel CreateViewModel()
        {
            return new PendingResultsViewModel(SideGamesTask, this);
        }

        protected virtual void SetupRecyclerView(View view)
        {
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            RecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
        }

        protected virtual void SetupPodiumViews(View view)
        {
            BgGradientView = view.FindViewById<View>(Resource.Id.background);
            PositioningView = view.FindViewById<View>(Resource.Id.positioningView);

            FirstPodiumView = view.FindViewById<View>(Resource.Id.firstView);
            SecondPodiumView = view.FindViewById<View>(Resource.Id.secondView);
            ThirdPodiumView = view.FindViewById<View>(Resource.Id.thirdView);

            // The podium slots stay invisible until UpdatePodiumViews sets their state from the
            // player cards.
            FirstPodiumView.Visibility = ViewStates.Invisible;
            SecondPodiumView.Visibility = ViewStates.Invisible;
            ThirdPodiumView.Visibility = ViewStates.Invisible;

            FirstPodiumEarnings = view.FindViewById<TextView>(Resource.Id.firstEarnings);
            SecondPodiumEarnings = view.FindViewById<TextView>(Resource.Id.secondEarnings);
            ThirdPodiumEarnings = view.FindViewById<TextView>(Resource.Id.thirdEarnings);

            FirstPodiumInitials = view.FindViewById<Cylera.AmazingViews.Droid.TextCircleView>(Resource.Id.firstInitialsTCV);
            SecondPodiumInitials = view.FindViewById<Cylera.AmazingViews.Droid.TextCircleView>(Resource.Id.secondInitialsTCV);
            ThirdPodiumInitials = view.FindViewById<Cylera.AmazingViews.Droid.TextCircleView>(Resource.Id.thirdInitialsTCV);

            CrownImage = view.FindViewById<ImageView>(Resource.Id.crownImageView);
            CrownImage.SetImageResource(Resource.Drawable.crown);
            FirstPodiumImage = view.FindViewById<ImageView>(Resource.Id.firstImageView);
            SecondPodiumImage = view.FindViewById<ImageView>(Resource.Id.secondImageView);
            ThirdPodiumImage = view.FindViewById<ImageView>(Resource.Id.thirdImageView);
        }

        /// <summary>
        /// Gives the given view the confirmation gradient drawable as its background; UpdateUI
        /// applies it to the background view.
        /// </summary>
        protected virtual void ApplyGradient(View view)
        {
            view.SetBackgroundResource(Resource.Drawable.gradient_confirmation);
        }

        public virtual void UpdateUI()
        {
            UpdatePresenterAction?.Invoke();

            // If we are not showing the podium view, we can exit
            if (!ViewModel.ShowPodiumView) return;

            UpdatePodiumViews();

            // Only half of the font scaling carries over, e.g. FontScale 1.0 gives 1.0 and
            // FontScale 1.3 gives 1.15.
            var fontScale = (Resources.Configuration.FontScale + 1) / 2;

            // Reset on every call, so the 15 dip reduction below never adds up across updates.
            HeaderHeight = DefaultHeaderHeight;

            this.ApplyGradient(BgGradientView);

            // This is the offset of the leaderboard players based on what the delta text is on the top cell
            if (FirstPodiumEarnings.Visibility == ViewStates.Invisible)
                HeaderHeight -= 15;

            // Example: earnings visible and FontScale 1.3 give (int)(DipToPx(180) * 1.15); hidden
            // earnings start from 165 dip instead.
            HeaderHeight = (int)(GraphicsUtil.DipToPx(HeaderHeight) * fontScale);

            // The adapter is rebuilt from the view model's current cards with the newly computed
            // header height.
            Adapter = CreateAdapter();
            RecyclerView.SetAdapter(Adapter);
            RecyclerView.ViewTreeObserver.AddOnScrollChangedListener(this);

            // The animation hook runs only when the view model reports its first view.
            if (ViewModel.FirstView)
            {
                StartAnimation();
            }
        }

        protected virtual void UpdatePodiumViews()
        {
            FirstPodiumView.Visibility = ViewModel.ShowPodiumView ? ViewStates.Visible : ViewStates.Gone;

            // The first card is read before ShowPodiumView is checked, so PlayerCards must hold at
            // least one entry when this runs.
            PendingResultPlayerCard playerCard = ViewModel.PlayerCards[0];

            if (ViewModel.ShowPodiumView)
            {
                LoadImage(playerCard, FirstPodiumImage, FirstPodiumInitials);

                FirstPodiumEarnings.Text = playerCard.EarningsLabelText;
                ThemingUtil.ApplyStyle(FirstPodiumEarnings, ControlStyle.PodiumEarnings);
                FirstPodiumEarnings.SetTextColor(PendingResultsViewModel.EarningsLabelTextColor.ToNative());
                // Blank earnings text hides the label but keeps its space (Invisible). UpdateUI
                // then shortens the header for this case.
                FirstPodiumEarnings.Visibility = string.IsNullOrWhiteSpace(playerCard.EarningsLabelText) ? ViewStates.Invisible : ViewStates.Visible;
            }
            else
            {
                FirstPodiumInitials.Visibility = ViewStates.Gone;
            }

            // Example: with two cards the second slot is shown, and the third slot is made
            // Invisible with its initials Gone.
            var showSecond = ViewModel.PlayerCards.Count > 1 && ViewModel.ShowPodiumView;
            var showThird = ViewModel.PlayerCards.Count > 2 && ViewModel.ShowPodiumView;

            SecondPodiumView.Visibility = showSecond ? ViewStates.Visible : ViewStates.Invisible;
            ThirdPodiumView.Visibility = showThird ? ViewStates.Visible : ViewStates.Invisible;

            if (showSecond)
            {
                playerCard = ViewModel.PlayerCards[1];
                LoadImage(playerCard, SecondPodiumImage, SecondPodiumInitials);

                SecondPodiumEarnings.Text = playerCard.EarningsLabelText;
                ThemingUtil.ApplyStyle(SecondPodiumEarnings, ControlStyle.PodiumEarnings);
                SecondPodiumEarnings.SetTextColor(PendingResultsViewModel.EarningsLabelTextColor.ToNative());
                SecondPodiumEarnings.Visibility = string.IsNullOrWhiteSpace(playerCard.EarningsLabelText) ? ViewStates.Invisible : ViewStates.Visible;
            }
            else
            {
                SecondPodiumInitials.Visibility = ViewStates.Gone;
            }

            if (showThird)
            {
                playerCard = ViewModel.PlayerCards[2];
                LoadImage(playerCard, ThirdPodiumImage, ThirdPodiumInitials);

                ThirdPodiumEarnings.Text = playerCard.EarningsLabelText;
                ThemingUtil.ApplyStyle(ThirdPodiumEarnings, ControlStyle.PodiumEarnings);
                ThirdPodiumEarnings.SetTextColor(PendingResultsViewModel.EarningsLabelTextColor.ToNative());
                ThirdPodiumEarnings.Visibility = string.IsNullOrWhiteSpace(playerCard.EarningsLabelText) ? ViewStates.Invisible : ViewStates.Visible;
            }
            else
            {
                ThirdPodiumInitials.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// The initials circle is shown first as the fallback. If a profile image URI exists it is
        /// loaded as a circle, and the result decides whether the initials stay: success hides
        /// them, failure shows them. With no URI the initials simply remain.
        /// </summary>
        public virtual void LoadImage(PlayerCard playerCard, ImageView imageView, Cylera.AmazingViews.Droid.TextCircleView initialsView)
        {
            initialsView.Visibility = ViewStates.Visible;

            initialsView.SetValue(playerCard.PlayerInitials);

            if (!string.IsNullOrWhiteSpace(playerCard.ProfileImageUri))
            {
                ImageService.Instance
                            .LoadUrl(playerCard.ProfileImageUri)
                            .Success(() =>
                            {
                                ShowHideImageView(true, initialsView);
                            })
                            .Error((e =>
                            {
                                ShowHideImageView(false, initialsView);
                            }))
                            .Transform(new CircleTransformation())
                            .Into(imageView);
            }
        }

        /// <summary>
        /// hide = true sets the initials to Gone. The change goes through
        /// ThreadingUtil.RunOnUiThread, so it happens on the UI thread whichever thread the
        /// image-loader callback runs on.
        /// </summary>
        protected virtual void ShowHideImageView(bool hide, Cylera.AmazingViews.Droid.TextCircleView initialsView)
        {
            ThreadingUtil.RunOnUiThread(() =>
            {
                initialsView.Visibility = hide ? ViewStates.Gone : ViewStates.Visible;
            });
        }

        public virtual ConfirmationPendingResultsAdapter CreateAdapter()
        {
            return new ConfirmationPendingResultsAdapter(ViewModel.PlayerCards, HeaderHeight, ViewModel.IsPending, ViewModel.HasNotificationPermission);
        }

        /// <summary>
        /// Marked async but awaits nothing; the check runs synchronously and the task completes
        /// with its result.
        /// </summary>
        public async Task<bool> HasNotificationPermissionAsync()
        {
            return NotificationUtil.HasNotificationPermission(Context);
        }

        #region Podium view scroll status
        public void OnScrollChanged()
        {
            // The podium fades out over half the header height, and the integer halving drops a
            // remainder, e.g. 401 becomes 200.
            float visibleAmount = HeaderHeight / 2;

            // Available room for the hero view to fit on screen.
            var availableRoom = visibleAmount - RecyclerView.ComputeVerticalScrollOffset();
            // Example: a visibleAmount of 200 and scroll offset 50 leave 150 room, so alpha is
            // 0.75. Any offset past 200 leaves negative room and fully hides the podium.
            if (availableRoom >= 0f)
            {
                // Rounds the alpha to two decimals.
                var alpha = (float)(Math.Round(availableRoom * 100f / visibleAmount) / 100);
                FirstPodiumView.Alpha = alpha;
                SecondPodiumView.Alpha = alpha;
                ThirdPodiumView.Alpha = alpha;
            }
            else
            {
                FirstPodiumView.Alpha = 0f;
                SecondPodiumView.Alpha = 0f;
                ThirdPodiumView.Alpha = 0f;
            }
        }
        #endregion

        #region Animations
        /// <summary>
        /// Empty hook called from OnCreateView after the podium views are set up; subclasses put
        /// animation views here.
        /// </summary>
        public virtual void SetupAnimationView(View view)
        {
        }

        /// <summary>
        /// Empty hook called from UpdateUI on the first view only.
        /// </summary>
        public virtual void StartAnimation()
        {
        }
        #endregion
    }
}
