/*
 * Shows a bottom sheet that previews a finished round and lets the player post its score. The
 * static entry sets SubmissionRound and the completion callback before showing, because SetupView
 * reads the round's player name and the view model is initialized with the round.
 * LinkHandicapPostScoreViewModel does the posting. As its view manager, this fragment fills the
 * round summary through UpdateUI, re-enables the post button, fires the completion callback and
 * dismisses the sheet when asked. Tapping the round-type field cycles the view model's ScoreType
 * and shows its label.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Splat;
using AndroidX.Fragment.App;
using FFImageLoading;
using FFImageLoading.Transformations;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.HandicapLinking;
using CyleRa.Compete.Services.Analytics.Util;
using CyleRa.Compete.Services.HandicapSync.Models;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;
using Cylera.AmazingViews.Droid;
using Google.Android.Material.TextField;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common;

namespace CyleRa.Compete.Droid.Features.HandicapLinking
{
    public class LinkHandicapPostScoreFragment : BaseXFragment, ILinkHandicapPostScoreViewManager
    {
        /// <summary>
        /// Set by ShowPostScoreBottomSheet; Close relies on it and on its CloseFragmentAction being
        /// set.
        /// </summary>
        protected BaseBottomSheetXDialogFragment BottomSheet { get; set; }

        protected LinkHandicapPostScoreViewModel ViewModel { get; set; }
        public PlayerRoundDetail SubmissionRound { get; set; }

        protected ImageView ProviderLogo { get; set; }
        protected Button CloseBtn { get; set; }
        protected Button PostBtn { get; set; }

        protected TextView HeaderText { get; set; }
        protected TextView DetailText { get; set; }

        protected ImageView UserImageView { get; set; }
        protected TextCircleView UserInitialsView { get; set; }
        protected TextView UserNameTextView { get; set; }
        protected TextView CourseNameTextView { get; set; }
        protected TextView FrontValueTextView { get; set; }
        protected TextView BackValueTextView { get; set; }
        protected TextView TotalValueTextView { get; set; }
        /// <summary>
        /// Completion callback from ShowPostScoreBottomSheet, run by InvokeAction; unlike the init
        /// sheet, it is not registered as the sheet's dismiss action.
        /// </summary>
        protected Action OnScorePosted { get; set; }
        public TextInputEditText RoundTypeEditText { get; set; }
        public TextInputLayout RoundTypeLayout { get; set; }
        protected TextView RoundTypeInfo { get; set; }
        protected View RoundTypeClickView { get; set; }
        protected TextView TeeInfoTextView { get; set; }

        public static void ShowPostScoreBottomSheet(FragmentManager fragmentManager, PlayerRoundDetail round, Action onCompletionHandler = null)
        {
            var bottomSheet = BaseBottomSheetXDialogFragment.GetInstance();
            bottomSheet.ShowTitleSection = false;
            LinkHandicapPostScoreFragment statusBottomSheet = new LinkHandicapPostScoreFragment();
            statusBottomSheet.BottomSheet = bottomSheet;
            // Must be set before the sheet shows, since OnCreateView hands it to SetupView and the
            // view model; a null round fails at the player-name line.
            statusBottomSheet.SubmissionRound = round;
            statusBottomSheet.OnScorePosted = onCompletionHandler;
            bottomSheet.Fragment = statusBottomSheet;
            bottomSheet.ShowNow(fragmentManager, nameof(LinkHandicapPostScoreFragment));
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_link_handicap_post_round_result, container, false);
            ViewModel = CreateViewModel();
            SetupView(view);
            // Initialize gets the round only after SetupView has bound every view, so any
            // view-manager call it makes finds its controls.
            ViewModel.Initialize(SubmissionRound);
            return view;
        }

        public virtual void SetupView(View view)
        {
            // Provider Logo
            ProviderLogo = view.FindViewById<ImageView>(Resource.Id.providerLogo);
            ProviderLogo.SetImageResource(Resource.Drawable._2023_IntegrationPromptLogo);

            // Close Button
            CloseBtn = view.FindViewById<Button>(Resource.Id.xBtn);
            // Removing before adding keeps one subscription per handler if SetupView runs again on
            // the same views.
            CloseBtn.Click -= Close;
            CloseBtn.Click += Close;

            // Post Button
            PostBtn = view.FindViewById<Button>(Resource.Id.postBtn);
            PostBtn.Click -= PostScore;
            PostBtn.Click += PostScore;
            PostBtn.Text = TextResource.LinkHandicapPostScore;
            ThemingUtil.ApplyStyle(PostBtn, ControlStyle.Primary, TextStyle.Big);

            // Header Text
            HeaderText = view.FindViewById<TextView>(Resource.Id.headerText);
            HeaderText.Text = TextResource.LinkHandicapPostScoreHeader;

            // Detail Text
            DetailText = view.FindViewById<TextView>(Resource.Id.detailText);
            DetailText.Text = TextResource.LinkHandicapPostScoreDetail;

            UserImageView = view.FindViewById<ImageView>(Resource.Id.userImageView);
            UserInitialsView = view.FindViewById<TextCircleView>(Resource.Id.initialsView);
            UserNameTextView = view.FindViewById<TextView>(Resource.Id.userNameTextView);
            UserNameTextView.Text = SubmissionRound.PlayerDisplayName;

            CourseNameTextView = view.FindViewById<TextView>(Resource.Id.courseNameTextView);
            BackValueTextView = view.FindViewById<TextView>(Resource.Id.backValueTextView);
            FrontValueTextView = view.FindViewById<TextView>(Resource.Id.frontValueTextView);
            TotalValueTextView = view.FindViewById<TextView>(Resource.Id.totalValueTextView);

            RoundTypeEditText = view.FindViewById<TextInputEditText>(Resource.Id.roundTypeEditText);
            RoundTypeInfo = view.FindViewById<TextView>(Resource.Id.roundTypeInfo);
            RoundTypeLayout = view.FindViewById<TextInputLayout>(Resource.Id.roundTypeLayout);
            RoundTypeClickView = view.FindViewById<View>(Resource.Id.roundTypeClickView);
            // The text field and its layout ignore taps; a separate click view takes them and
            // cycles the round type instead.
            RoundTypeLayout.Clickable = false;
            RoundTypeEditText.Clickable = false;

            RoundTypeClickView.Clickable = true;
            RoundTypeClickView.Click -= CycleRoundType;
            RoundTypeClickView.Click += CycleRoundType;

            TeeInfoTextView = view.FindViewById<TextView>(Resource.Id.teeInfoTextView);
        }

        public virtual void UpdateUI(PlayerRoundSubmissionInfo info)
        {
            UserNameTextView.Text = info.Name;
            CourseNameTextView.Text = info.CourseName;

            // Initials are always set; the image load below decides whether they stay visible.
            UserInitialsView.SetValue(info.Initials);
            if (string.IsNullOrWhiteSpace(info.ProfileImageUri))
            {
                // With no image URI the initials stay visible (false means show) in place of a
                // photo.
                ShowHideInitialsView(false);
            }
            else
            {
                // A successful load hides the initials so the circle-cropped photo shows; a failed
                // load shows them again.
                ImageService.Instance.LoadUrl(info.ProfileImageUri)
                    .Success(() => { ShowHideInitialsView(true); })
                    .Error((e) => { ShowHideInitialsView(false); })
                    .Transform(new CircleTransformation())
                    .Into(UserImageView);
            }

            BackValueTextView.Text = $"{info.BackScore}";
            FrontValueTextView.Text = $"{info.FrontScore}";
            TotalValueTextView.Text = $"{info.TotalScore}";

            // The tee line reads marker, rating and slope, e.g. "Blue / 71.2 / 128".
            TeeInfoTextView.Text = $"{info.TeeMarker} / {info.CourseRating} / {info.CourseSlope}";
            RoundTypeInfo.Text = ViewModel.HasCompetition
                ? TextResource.LinkHandicapPostScoreRoundTypeDetail
                : TextResource.LinkHandicapPostScoreRoundTypeDetailWithTourney;
        }

        public void DismissBottomSheet()
        {
            // A dismiss requested by the view model takes the same close path as the X button.
            Close(null, null);
        }

        public void InvokeAction()
        {
            OnScorePosted?.Invoke();
        }

        /// <summary>
        /// True hides the initials and false shows them. The change is marshalled to the UI thread
        /// so the image-loader callbacks can call it.
        /// </summary>
        protected virtual void ShowHideInitialsView(bool hide)
        {
            ThreadingUtil.RunOnUiThread(() =>
            {
                UserInitialsView.Visibility = hide ? ViewStates.Gone : ViewStates.Visible;
            });
        }

        protected virtual void PostScore(object sender, EventArgs e)
        {
            // Disabled before posting to block repeat taps; here it is re-enabled only if
            // PostScore throws synchronously, otherwise only EnablePostButton turns it back on.
            PostBtn.Enabled = false;

            try
            {
                ViewModel.PostScore();
            }
            catch (Exception)
            {
                PostBtn.Enabled = true;
            }
        }

        public void EnablePostButton()
        {
            // Marshalled to the UI thread with this fragment, so the view manager can call it from
            // any thread.
            ThreadingUtil.RunOnUiThread(this, () =>
            {
                PostBtn.Enabled = true;
            });
        }

        protected virtual void CycleRoundType(object sender, EventArgs e)
        {
            // Cycle order: Home, then Away, then Tournament when HasCompetition or else back to
            // Home; Tournament, Unknown and any other value go to Home. For example, with no
            // competition, Away becomes Home.
            switch (ViewModel.ScoreType)
            {
                case ScoreType.Home:
                    {
                        ViewModel.ScoreType = ScoreType.Away;

                        break;
                    }
                case ScoreType.Away:
                    {
                        ViewModel.ScoreType = ViewModel.HasCompetition
                            ? ScoreType.Tournament
                            : ScoreType.Home;

                        break;
                    }
                case ScoreType.Tournament:
                case ScoreType.Unknown:
                default:
                    {
                        ViewModel.ScoreType = ScoreType.Home;

                        break;
                    }
            }

            // The label follows the new ScoreType; any value other than Away or Tournament shows
            // the Home label.
            string scoreTypeLabel = string.Empty;

            switch(ViewModel.ScoreType)
            {
                case ScoreType.Away:
                    {
                        scoreTypeLabel = TextResource.RoundTypeAway;
                        break;
                    }
                case ScoreType.Tournament:
                    {
                        scoreTypeLabel = TextResource.RoundTypeTournament;
                        break;
                    }
                case ScoreType.Home:
                default:
                    {
                        scoreTypeLabel = TextResource.RoundTypeHome;
                        break;
                    }
            }

            // Writes only the display text; the chosen type itself lives in the view model's
            // ScoreType.
            RoundTypeEditText.Text = scoreTypeLabel;
        }

        protected virtual void Close(object sender, EventArgs e)
        {
            BottomSheet.CloseFragmentAction();
        }

        /// <summary>
        /// Virtual so a subclass can supply its own view model; OnCreateView calls it before
        /// SetupView.
        /// </summary>
        protected virtual LinkHandicapPostScoreViewModel CreateViewModel()
        {
            return new LinkHandicapPostScoreViewModel(this);
        }
    }
}
