/*
 * Shows a final-results screen for side games: a podium of up to three players and a scrollable
 * list of results. Games and ChallengeResults come in through NewInstance as plain properties, and
 * they survive fragment recreation only as JSON strings in the saved-state bundle. OnCreateView
 * builds the view model from them, finds every view, and only then calls ViewModel.Initialize.
 * UpdateUi reads ViewModel.PlayerCards and uses the podium views and the recycler, so it depends
 * on those setup steps having run. The status bar takes a results color when the view is built and
 * gets the primary color back in OnDestroy.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using FFImageLoading.Work;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Adapters.SideGames;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using Cylera.AmazingViews.Droid;
using Newtonsoft.Json;

using AndroidX.RecyclerView.Widget;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.GamesChallenges
{
    using GamesChallenges = CyleRa.Compete.Services.CoursePlay.Models.GamesChallenges;

    [Obsolete("Final Results screen was replaced by new Confirmation screen CFE-845")]
    public class GamesFinalResultsFragment : BaseXFragment, IGamesFinalResultsViewManager
    {
        public static string TAG => "GamesFinalResultsFragment";
        /// <summary>
        /// Bundle keys under which OnSaveInstanceState writes Games and ChallengeResults as JSON
        /// and RestoreData reads them back.
        /// </summary>
        public static string GamesKey = "GamesKey";
        public static string ResultsKey = "ResultsKey";

        public GamesFinalResultsViewModel ViewModel { get; set; }
        /// <summary>
        /// Set by NewInstance or by RestoreData; OnCreateView passes both, as they are at that
        /// moment, to the view model.
        /// </summary>
        public GamesChallenges Games { get; set; }
        public IList<ChallengeResult> ChallengeResults { get; set; }

        protected View BgGradientView { get; set; }
        protected TextView FinalResultsHeader { get; set; }
        protected Button CloseBtn { get; set; }

        protected View FirstPodiumView { get; set; }
        protected View SecondPodiumView { get; set; }
        protected View ThirdPodiumView { get; set; }
        protected ImageView FirstPodiumImage { get; set; }
        protected ImageView SecondPodiumImage { get; set; }
        protected ImageView ThirdPodiumImage { get; set; }
        protected TextView FirstPodiumName { get; set; }
        protected TextView SecondPodiumName { get; set; }
        protected TextView ThirdPodiumName { get; set; }
        protected TextCircleView FirstPodiumInitials { get; set; }
        protected TextCircleView SecondPodiumInitials { get; set; }
        protected TextCircleView ThirdPodiumInitials { get; set; }

        protected RecyclerView ResultsRecyclerView { get; set; }
        protected GamesFinalResultsAdapter ResultsAdapter { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Restoring here, before OnCreateView runs, lets the view model be built from the
            // restored values.
            RestoreData(savedInstanceState);
        }

        /// <summary>
        /// Runs in OnCreate, before OnCreateView builds the view model. A null value from JSON keeps
        /// the current property.
        /// </summary>
        private void RestoreData(Bundle savedInstanceState)
        {
            // A null bundle means a first creation, so the values set by NewInstance stay in
            // place.
            if (savedInstanceState != null)
            {
                var games = JsonConvert.DeserializeObject<GamesChallenges>(savedInstanceState.GetString(GamesKey));
                var results = JsonConvert.DeserializeObject<IList<ChallengeResult>>(savedInstanceState.GetString(ResultsKey));

                if (games != null)
                {
                    Games = games;
                }

                if (results != null)
                {
                    ChallengeResults = results;
                }
            }
        }

        /// <summary>
        /// The values go into properties and not into Arguments, so after recreation they come back
        /// only through the JSON that OnSaveInstanceState saved.
        /// </summary>
        public static GamesFinalResultsFragment NewInstance(
            GamesChallenges games, IList<ChallengeResult> challengeResults)
        {
            return new GamesFinalResultsFragment
            {
                Games = games,
                ChallengeResults = challengeResults,
            };
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // A null outState is replaced with a new bundle so the PutString calls below have a
            // target; that bundle is then passed to base.
            if (outState == null)
            {
                outState = new Bundle();
            }

            // Newtonsoft writes a null property as the JSON text null, which RestoreData reads
            // back as null and then ignores.
            var gamesJson = JsonConvert.SerializeObject(Games);
            var resultsJson = JsonConvert.SerializeObject(ChallengeResults);

            outState.PutString(GamesKey, gamesJson);
            outState.PutString(ResultsKey, resultsJson);

            base.OnSaveInstanceState(outState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_modify_round_final_results, container, false);
            // Uses whatever Games and ChallengeResults hold now: the NewInstance values, or the
            // restored ones.
            ViewModel = new GamesFinalResultsViewModel(Games, ChallengeResults, this);

            // Order matters: SetupPodiumViews assigns BgGradientView and FinalResultsHeader, so
            // ApplyGradient and the header text must come after it or they would get null views.
            SetupRecyclerView(view);
            SetupPodiumViews(view);
            SetupCloseButton(view);
            ApplyGradient(BgGradientView);

            FinalResultsHeader.Text = ViewModel.PageTitle;

            // Runs last so that every view and the recycler's layout manager are in place before
            // the view model starts.
            ViewModel.Initialize();

            return view;
        }

        protected virtual void SetupRecyclerView(View view)
        {
            ResultsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.finalResults_resultsRecyclerView);
            ResultsRecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
        }

        protected virtual void SetupPodiumViews(View view)
        {
            BgGradientView = view.FindViewById<View>(Resource.Id.finalResults_bgGradient);
            FinalResultsHeader = view.FindViewById<TextView>(Resource.Id.finalResults_headerLbl);
            FirstPodiumView = view.FindViewById<View>(Resource.Id.finalResults_firstPodiumView);
            SecondPodiumView = view.FindViewById<View>(Resource.Id.finalResults_secondPodiumView);
            ThirdPodiumView = view.FindViewById<View>(Resource.Id.finalResults_thirdPodiumView);

            FirstPodiumName = view.FindViewById<TextView>(Resource.Id.finalResults_firstPodiumNameLbl);
            SecondPodiumName = view.FindViewById<TextView>(Resource.Id.finalResults_secondPodiumNameLbl);
            ThirdPodiumName = view.FindViewById<TextView>(Resource.Id.finalResults_thirdPodiumNameLbl);

            FirstPodiumInitials  = view.FindViewById<TextCircleView>(Resource.Id.finalResults_firstPodiumInitialsCircle);
            SecondPodiumInitials = view.FindViewById<TextCircleView>(Resource.Id.finalResults_secondPodiumInitialsCircle);
            ThirdPodiumInitials  = view.FindViewById<TextCircleView>(Resource.Id.finalResults_thirdPodiumInitialsCircle);

            FirstPodiumImage = view.FindViewById<ImageView>(Resource.Id.finalResults_firstPodiumImg);
            SecondPodiumImage = view.FindViewById<ImageView>(Resource.Id.finalResults_secondPodiumImg);
            ThirdPodiumImage = view.FindViewById<ImageView>(Resource.Id.finalResults_thirdPodiumImg);
        }

        protected virtual void SetupCloseButton(View view)
        {
            CloseBtn = view.FindViewById<Button>(Resource.Id.finalResults_closeBtn);
            CloseBtn.Click += CloseAction;
        }

        protected virtual void CloseAction(object sender, EventArgs e)
        {
            NavigateBack();
        }

        protected virtual void ApplyGradient(View view)
        {
            // Changes the whole activity's status bar; OnDestroy sets it back to the primary
            // color.
            ActivityUtil.SetStatusBarColor(Activity, ColorUtil.GetColorFromResource(Context, Resource.Color.finalResults_statusBarTop));
            view.SetBackgroundResource(Resource.Drawable.themed_background);
        }

        public override void OnDestroy()
        {
            ActivityUtil.SetStatusBarColor(Activity, ColorUtil.GetColorFromResource(Context, Resource.Color.primaryStatusBackgroundColor));
            base.OnDestroy();
        }

        public void UpdateUi()
        {
            UpdatePodiumViews();
            
            // Each call builds a new adapter over the view model and replaces the previous one.
            ResultsAdapter = CreateResultsAdapter();
            ResultsRecyclerView.SetAdapter(ResultsAdapter);
        }

        public virtual GamesFinalResultsAdapter CreateResultsAdapter()
        {
            return new GamesFinalResultsAdapter(ViewModel);
        }

        protected virtual void UpdatePodiumViews()
        {
            // Needs at least one player card, because index 0 is read without a check.
            PlayerCard playerCard = ViewModel.PlayerCards[0];
            LoadImage(playerCard, FirstPodiumImage, FirstPodiumInitials);
            FirstPodiumName.Text = playerCard.Name;

            // The second and third podiums appear together, and only with three or more cards:
            // with 2 cards the test 2 > 2 is false, both stay hidden, and card 1 gets no podium.
            var hasMoreThanOnePlayer = ViewModel.PlayerCards.Count > 2;
            // Invisible, unlike Gone, keeps the hidden podiums' layout space.
            SecondPodiumView.Visibility = hasMoreThanOnePlayer ? ViewStates.Visible : ViewStates.Invisible;
            ThirdPodiumView.Visibility = hasMoreThanOnePlayer ? ViewStates.Visible : ViewStates.Invisible;

            if (hasMoreThanOnePlayer)
            {
                playerCard = ViewModel.PlayerCards[1];
                LoadImage(playerCard, SecondPodiumImage, SecondPodiumInitials);
                SecondPodiumName.Text = playerCard.Name;

                playerCard = ViewModel.PlayerCards[2];
                LoadImage(playerCard, ThirdPodiumImage, ThirdPodiumInitials);
                ThirdPodiumName.Text = playerCard.Name;
            }
        }

        public virtual void LoadImage(PlayerCard playerCard, ImageView imageView, TextCircleView initialsView)
        {
            // Initials are shown first as the fallback; when ProfileImageUri is blank, nothing
            // else happens and the initials stay visible.
            initialsView.Visibility = ViewStates.Visible;
            initialsView.SetValue(playerCard.PlayerInitials);

            if (!string.IsNullOrWhiteSpace(playerCard.ProfileImageUri))
            {
                // On success the initials are hidden and the circle-cropped photo shows; on error
                // the initials stay visible.
                ImageService.Instance.LoadUrl(playerCard.ProfileImageUri)
                    .Success(() => ShowHideImageView(true, initialsView))
                    .Error(e => ShowHideImageView(false, initialsView))
                    .Transform(new CircleTransformation())
                    .Into(imageView);
            }
        }

        /// <summary>
        /// When hide is true the initials go to Gone, otherwise Visible; the change runs on the UI
        /// thread because Android views may only be changed there.
        /// </summary>
        protected virtual void ShowHideImageView(bool hide, TextCircleView initialsView)
        {
            ThreadingUtil.RunOnUiThread(() => { initialsView.Visibility = hide ? ViewStates.Gone : ViewStates.Visible; });
        }

        public void NavigateBack()
        {
            Activity.OnBackPressed();
        }
    }
}
