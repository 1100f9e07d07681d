using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Services.AppSettings.Model;
using CyleRa.Compete.Services.Common;
using CyleRa.Compete.Services.CoursePlay.Providers;
using CyleRa.Compete.Services.DataContainer.Interfaces;
using CyleRa.Compete.Util;
using FFImageLoading;
using FFImageLoading.Transformations;
using Cylera.AmazingViews.Droid;
using Task = System.Threading.Tasks.Task;
using Context = Android.Content;
using Exception = System.Exception;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.CoursePlay.Services;
using Cylera.Mobile.Services.AuthenticationService;
using System;
using Android.App;
using AndroidX.Fragment.App;
using Android.Content;
using CyleRa.Compete.CoursePlay.Interfaces;
using CyleRa.Compete.Droid.Features.CoursePlay.Activities;
using Console = System.Console;
using XamarinActivity = AndroidX.AppCompat.App.AppCompatActivity;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    /// <summary>
    /// Host activity that shows QuickRoundJoinFragment full screen and hands it the launching
    /// intent's extras.
    /// </summary>
    [Activity(Label = "QuickRoundJoinActivity", Theme = "@style/GolfIDAuthTheme")]
    public class QuickRoundJoinActivity : BaseXActivity
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            SetContentView(Resource.Layout.XActivityFragmentLayout);

            if (SupportFragmentManager == null)
            {
                ReportingUtil.ReportException(new Exception("SupportFragmentManager null in QuickRoundJoinActivity.OnCreate"));
                return;
            }
            
            // The extras are passed along as arguments, but the fragment takes its IDs from the
            // course-play data container instead.
            var createViewFrag = new QuickRoundJoinFragment
            {
                Arguments = Intent.Extras
            };
            
            // Replace instead of Add, so a recreated activity does not stack a second copy of the
            // fragment.
            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.xact_content, createViewFrag)
                .Commit();
            
        }
    }

    public partial class QuickRoundJoinFragment : BaseXFragment, IQuickRoundJoinViewManager
    {
        public BaseBottomSheetXDialogFragment BottomSheet { get; set; }
        public Action OnDismissAction { get; set; }

        public QuickRoundJoinViewModel ViewModel { get; set; }
        protected IRoundConfiguration RoundConfig { get; }
        public Guid InviteeID { get; }
        public int OutingID { get; }
        public int OutingRoundID { get; }
        
        public CardView CardView { get; set; }
        public LinearLayout RoundJoinLayout { get; set; }
        public TextView JoinRoundOwnersRound { get; set; }
        public TextView CourseName { get; set; }
        public ImageView GenderIcon { get; set; }
        public TextView TeeMaker { get; set; }
        public LinearLayout WagerInfo { get; set; }
        public TextView ReviewWagerTitle { get; set; }
        public TextView ReviewWagerDescription { get; set; }
        public RecyclerView RecyclerView { get; set; }
        public ReviewChallengesAdapter Adapter { get; set; }
        public Button JoinButton { get; set; }
        public Button DeclineButton { get; set; }
        public CardView ImageContainer { get; set; }
        public ImageView UserImageView { get; set; }
        public TextCircleView InitialsView { get; set; }
        public Android.Widget.Switch HandicapSwitch { get; set; }
        public LinearLayout HandicapLayout { get; set; }
        public TextView HandicapTilte { get; set; }
        public TextView HandicapSubTitle { get; set; }
        public TextView PurchaseHandicapIndexText { get; set; }
        public TextView UpdateText { get; set; }
        public TextView HandicapValue { get; set; }
        public LinearLayout LinkedHandicapLayout { get; set; }
        public ImageView UsgaIcon { get; set; }
        public TextView LinkedHandicapText { get; set; }
        public ImageView VerifiedIcon { get; set; }
        public TextView HandcapIndexText { get; set; }
        public TextView LinkedHandicapValue { get; set; }
        public LinearLayout ConfirmationLayout { get; set; }

        /// <summary>
        /// Values that are missing from the data container keep their defaults: Guid.Empty, 0 and
        /// null.
        /// </summary>
        public QuickRoundJoinFragment()
        {
            var dataContainer = Locator.Get<ICoursePlayDataContainer>();
            dataContainer.TryGet("InviteeID", out Guid inviteeID);
            dataContainer.TryGet("OutingIDKey", out int outingID);
            dataContainer.TryGet("OutingRoundIDKey", out int outingRoundID);
            dataContainer.TryGet("RoundConfigKey", out IRoundConfiguration roundConfig);

            InviteeID = inviteeID;
            OutingRoundID = outingRoundID;
            OutingID = outingID;
            RoundConfig = roundConfig;
        }

        public static QuickRoundJoinFragment NewInstance() => new QuickRoundJoinFragment();

        public virtual QuickRoundJoinViewModel CreateViewModel() => new QuickRoundJoinViewModel(this);

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.quick_round_join_v2, container, false);

            // The view model is built and initialised before SetupView, because SetupView reads
            // ManualHandicapDisplay from it.
            InitToolbar(view, "Join Round", false);

            ViewModel = CreateViewModel();
            ViewModel.Initialize();

            SetupView(view);
            SetupRecyclerView(view);
            
            return view;
        }
        
        /// <summary>
        /// Builds a bottom sheet that cannot be cancelled; the only ways out are the join or
        /// decline flows, which end in CloseView.
        /// </summary>
        public static void ShowQuickRoundJoinBottomSheet(AndroidX.Fragment.App.FragmentManager fragmentManager, Action onDismissAction)
        {
            BaseBottomSheetXDialogFragment dialogFragment = BaseBottomSheetXDialogFragment.GetInstance();
            var quickRoundJoinFragment = new QuickRoundJoinFragment();
            quickRoundJoinFragment.BottomSheet = dialogFragment;
            quickRoundJoinFragment.OnDismissAction = onDismissAction;
            dialogFragment.ShowTitleSection = false;
            dialogFragment.UseTransparentBackground = true;
            dialogFragment.Cancelable = false;
            dialogFragment.Fragment = quickRoundJoinFragment;
            // ShowNow commits straight away, so BottomSheet is already set when this fragment's
            // SetupView calls ExpandBottomSheet.
            dialogFragment.ShowNow(fragmentManager, "RoundSummarySetupFragment");
        }
        
        public void SetupView(View view)
        {
            CardView = view.FindViewById<CardView>(Resource.Id.round_invite_contents);
            // Kept hidden until ReloadUI has data to fill it.
            CardView.Visibility = ViewStates.Gone;

            RoundJoinLayout = view.FindViewById<LinearLayout>(Resource.Id.join_round_layout);
            JoinRoundOwnersRound = view.FindViewById<TextView>(Resource.Id.round_invitation_text_view); 
            CourseName = view.FindViewById<TextView>(Resource.Id.course_name_textview);
            GenderIcon = view.FindViewById<ImageView>(Resource.Id.course_details_gender_icon_image_view);
            TeeMaker = view.FindViewById<TextView>(Resource.Id.course_details_tees_type_label);
            WagerInfo= view.FindViewById<LinearLayout>(Resource.Id.wagers_info_layout);
            ReviewWagerTitle = view.FindViewById<TextView>(Resource.Id.challenge_title_txt);
            ReviewWagerDescription = view.FindViewById<TextView>(Resource.Id.challenge_description_txt);
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.review_challenges_rv);

            ReviewWagerTitle.Text = "Review wagers";
            ReviewWagerDescription.Text = "Review wager invites and accept or decline them before starting your round";
            
            JoinButton = view.FindViewById<Button>(Resource.Id.join_round_btn) ?? new Button(Context);
            JoinButton.Text = "Join Round";
            JoinButton.Click += JoinButtonOnClick;
            ThemingUtil.ApplyStyle(JoinButton, ControlStyle.Primary, TextStyle.ButtonPrimary);
            JoinButton.SetAllCaps(false);

            DeclineButton = view.FindViewById<Button>(Resource.Id.cancel_btn) ?? new Button(Context);
            DeclineButton.Text = "Decline round invitation";
            DeclineButton.Click += DeclineButtonOnClick;
            ThemingUtil.ApplyStyle(DeclineButton, ControlStyle.Empty, TextStyle.ButtonPrimary);
            DeclineButton.SetAllCaps(false);

            ImageContainer = view.FindViewById<CardView>(Resource.Id.wager_profile_image_cv);
            ImageContainer.Visibility = ViewStates.Gone;
            UserImageView = view.FindViewById<ImageView>(Resource.Id.wager_profile_image);
            InitialsView = view.FindViewById<TextCircleView>(Resource.Id.profile_initials_view);

            ConfirmationLayout = view.FindViewById<LinearLayout> (Resource.Id.review_invite_layout);

            HandicapSwitch = view.FindViewById<Android.Widget.Switch>(Resource.Id.switch_handicap);
            HandicapLayout = view.FindViewById<LinearLayout>(Resource.Id.handicap_layout);
            HandicapLayout.Click += HandicapLayoutOnClick;
            LinkedHandicapLayout = view.FindViewById<LinearLayout>(Resource.Id.linked_handicap_layout);
            LinkedHandicapValue = view.FindViewById<TextView>(Resource.Id.handicap_linked_value);
            HandicapValue = view.FindViewById<TextView>(Resource.Id.handicap_value);
            HandicapValue.Text = ViewModel.ManualHandicapDisplay;
            HandicapTilte = view.FindViewById<TextView>(Resource.Id.txt_handicap);
            HandicapTilte.Text = TextResource.Handicap;
            HandicapSubTitle = view.FindViewById<TextView>(Resource.Id.txt_handicap_subtitle);
            HandicapSubTitle.Text = "Games and Wagers use Net scores";
            PurchaseHandicapIndexText = view.FindViewById<TextView>(Resource.Id.purchase_handicap_index);
            UpdateText = view.FindViewById<TextView>(Resource.Id.update_handicap_text);
            UpdateText.Text = TextResource.Update;
            LinkedHandicapText = view.FindViewById<TextView>(Resource.Id.linked_handicap_text);
            LinkedHandicapText.Text = TextResource.LinkedToCompeteAccount;
            HandcapIndexText = view.FindViewById<TextView>(Resource.Id.txt_handicap_index);
            HandcapIndexText.Text = "Handicap Index®";
            UsgaIcon = view.FindViewById<ImageView>(Resource.Id.round_invite_usga_icon);
            UsgaIcon.SetImageResource(Resource.Drawable.usga_icon);
            VerifiedIcon = view.FindViewById<ImageView>(Resource.Id.round_invite_verified_icon);
            VerifiedIcon.SetImageResource(Resource.Drawable.verified_icon);

            // BottomSheet is set only by ShowQuickRoundJoinBottomSheet, so when the fragment is
            // hosted by QuickRoundJoinActivity this line dereferences null.
            BottomSheet.ExpandBottomSheet();
        }

        private void HandicapLayoutOnClick(object sender, EventArgs e)
        {
            ShowHandicap();
        }

        public virtual void SetupRecyclerView(View view)
        {
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.review_challenges_rv);

            var layoutManager = new LinearLayoutManager(Context);
            RecyclerView?.SetLayoutManager(layoutManager);
        }
        
        private void DeclineButtonOnClick(object sender, EventArgs e)
        {
            ViewModel.PerformSecondaryAction();
        }

        private void JoinButtonOnClick(object sender, EventArgs e)
        {
            ViewModel.PerformPrimaryAction();
        }
        /// <summary>
        /// Hides the wager section when there are no challenges. A new adapter is built on each
        /// call so it reads the current list.
        /// </summary>
        public virtual void LoadItems()
        {
            if (ViewModel?.Challenges?.Count > 0)
            {
                WagerInfo.Visibility = ViewStates.Visible;
            }
            else
            {
                WagerInfo.Visibility = ViewStates.Gone;
            }
            
            Adapter = new ReviewChallengesAdapter(ViewModel);
            RecyclerView?.SetAdapter(Adapter);
        }

        public virtual void ReloadUI()
        {
            CardView.Visibility = ViewStates.Visible;
            ImageContainer.Visibility = ViewStates.Visible;

            JoinRoundOwnersRound.Text = ViewModel.RoundInfo;
            CourseName.Text = ViewModel.GolfCourseName;
            TeeMaker.Text = ViewModel.TeeMakerDetails;
            GenderIcon.SetImageResource(Resource.Drawable.ic_get_gender);

            InitialsView.SetValue(ViewModel.RoundOwnerInitials);
            // With no avatar URL only the initials show; on a failed load the image turns
            // invisible and the initials underneath stay visible.
            if (!string.IsNullOrWhiteSpace(ViewModel.RoundOwnerAvatarUrl))
            {
                ImageService.Instance.LoadUrl(ViewModel.RoundOwnerAvatarUrl)
                    .Success(() =>
                    {
                        UserImageView.Visibility = ViewStates.Visible;
                    })
                    .Error(e =>
                    {
                        UserImageView.Visibility = ViewStates.Invisible;
                    })
                    .Transform(new CircleTransformation())
                    .Into(UserImageView);
            }

            if (ViewModel.IsLinkedHandicap)
            {
                LinkedHandicapValue.Text = ViewModel.ManualHandicapDisplay;
            }

            // Handicap scoring shows either the linked-handicap row or the manual row, never both.
            // Without handicap scoring both rows are hidden, and a manual handicap is reset to 0.
            if (ViewModel.IsHandicapScoring)
            {
                HandicapSwitch.Checked = true;
                if (ViewModel.IsLinkedHandicap)
                {
                    LinkedHandicapLayout.Visibility = ViewStates.Visible;
                    HandicapLayout.Visibility = ViewStates.Gone;
                }
                else
                {
                    // With linked handicaps enabled but not linked, a confirmation message is
                    // shown; otherwise the label and the manual value fill the copy format.
                    PurchaseHandicapIndexText.Text = ViewModel.LinkedHandicapEnabled ?
                                        TextResource.HandicapConfirmationMessage :
                                        string.Format(TextResource.HandicapCopy, ViewModel.HandicapLabel, ViewModel.ManualHandicapDisplay);
                    HandicapLayout.Visibility = ViewStates.Visible;
                    LinkedHandicapLayout.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                HandicapSwitch.Checked = false;
                if (!ViewModel.IsLinkedHandicap)
                {
                    ViewModel.ManualHandicap = 0;
                    HandicapValue.Text = ViewModel.ManualHandicapDisplay;
                }
                LinkedHandicapLayout.Visibility = ViewStates.Gone;
                HandicapLayout.Visibility = ViewStates.Gone;
            }
            // The switch only reflects the round's setting and cannot be changed from this screen.
            HandicapSwitch.Enabled = false;
        }

        public void ContinueToShowScorecard()
        {
            // Fire and forget: exceptions from the async call are not observed here.
            ContinueToShowScorecardAsync();
        }

        public async Task ContinueToShowScorecardAsync()
        {
            var userProfile = await Locator.Get<IAuthenticationService>().GetUserProfileAsync(false);
            
            // A missing profile or Guid passes an empty string, which the Guid constructor rejects
            // with a FormatException.
            var playerGuID = new Guid(userProfile?.Guid ?? string.Empty);

            var scoresGamesProvider = ScoresGamesProviderFactory.Create(ViewModel.OutingRound, playerGuID);

            // Finish only marks the activity as finishing, so Activity can still be used as the
            // context on the next line.
            Activity?.Finish();

            PastScoresGamesActivity.StartActivity(Activity, scoresGamesProvider, ViewModel.PlayerRound, OutingRoundID);
        }
        
        public void ContinueToActiveRoundView(RoundStartingView startingView)
        {
            Activity?.Finish();

            var outingService = Locator.Get<IGolfOutingsService>();
            // The result of accepting the invite is not awaited or checked before the next screen
            // opens.
            outingService.AcceptOutingInvite(OutingID);

            if (startingView == RoundStartingView.ScoresGames)
            {
                ScoresGamesActivity.StartActivity(Activity, true);
            }
            else
            {
                Intent intent = new Intent(Context, typeof(RoundScoringActivity));
                intent.PutExtra("IsStartingViewParamName", true);
                StartActivity(intent);
            }
        }

        public void PresentDialog(SideGameChallenge challenge, Action onDismissAction = null)
        {
            var fragmentManager = Activity?.SupportFragmentManager;
            if (fragmentManager == null)
            {
                Console.WriteLine("FragmentManager null in PresentDialog");
                return;
            }
            
            var transaction = fragmentManager?.BeginTransaction();
            // An older info dialog is removed before the new one is shown, so at most one stays
            // open under the tag.
            if (fragmentManager?.FindFragmentByTag(ChallengeInfoDialog.DialogTag) is AndroidX.Fragment.App.Fragment existing)
            {
                transaction?.Remove(existing);
            }
            transaction?.AddToBackStack(null);
            var dialogFragment = ChallengeInfoDialog.GetInstance(challenge, onDismissAction);
            // ShowNow commits its own transaction; the removal and back-stack entry built above
            // are never committed.
            dialogFragment.ShowNow(fragmentManager,ChallengeInfoDialog.DialogTag);
        }

        public void CloseView()
        {
            // The bottom sheet is closed first, then the caller's dismiss callback runs.
            BottomSheet?.CloseFragmentAction?.Invoke();
            OnDismissAction?.Invoke();
        }

        public void NavigateToPlayTab()
        {
            Locator.Get<INavigationService>()?.NavigateToPlayTab();
        }

        public virtual void UpdateHandicap()
        {
            HandicapValue.Text = ViewModel.ManualHandicapDisplay;
        }

        public virtual void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(Activity, isBusy);
        }
    }
}
