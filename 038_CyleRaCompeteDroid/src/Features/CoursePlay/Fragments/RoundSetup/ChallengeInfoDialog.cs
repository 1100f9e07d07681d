/*
 * Shows one side-game challenge in a dialog and lets the user toggle whether it is accepted.
 * GetInstance stores the challenge and an optional dismiss callback in memory. OnCreateView
 * inflates the layout, and SetupView fills every label from the challenge, using an empty string
 * for each missing value. The accept switch writes straight back into the same challenge object
 * and restyles the amount. OnDismiss then runs the callback so the caller can react to the change.
 */
using System;
using Android.Content;
using AndroidX.CardView.Widget;
using AndroidX.Fragment.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Services.CoursePlay.Util;
using CyleRa.Compete.Services.GraphApi.Util;
using CyleRa.Compete.Util;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using Java.Lang;
using Cylera.AmazingViews.Droid;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using FFImageLoading;
using FFImageLoading.Transformations;
using Console = System.Console;
using Exception = System.Exception;
using OperationCanceledException = System.OperationCanceledException;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    public class ChallengeInfoDialog : DialogFragment
    {
        /// <summary>
        /// Tag under which ShowNow registers the dialog; QuickRoundJoinFragment.PresentDialog
        /// passes it when showing this dialog.
        /// </summary>
        public const string DialogTag = "ChallengeInfoDialog";

        /// <summary>
        /// Held only in memory, not in Arguments, so an instance the framework recreates through
        /// its parameterless constructor reaches SetupView with this null.
        /// </summary>
        private SideGameChallenge Challenge { get; set; }
        public Action OnDismissAction { get; set; }

        public TextView GameName { get; set; }
        public TextView GameType { get; set; }
        public TextView GameSummary { get; set; }
        public TextView GameStages { get; set; }
        public TextView TotalWagers { get; set; }
        public TextView GameAmountByStage { get; set; }
        public TextView GameAmount { get; set; }
        public Switch GameAcceptedSwitch { get; set; }
        
        public CardView ImageContainer { get; set; }
        public ImageView UserImageView { get; set; }
        public TextCircleView InitialsView { get; set; }
        
        public Button CloseButton { get; set; }
        
        public static ChallengeInfoDialog GetInstance(SideGameChallenge challenge, Action onDismissAction = null)
        {
            return new ChallengeInfoDialog
            {
                Challenge = challenge,
                OnDismissAction = onDismissAction
            };
        }
        
        /// <summary>
        /// Adds the dialog in a fresh transaction that is committed synchronously and allows state
        /// loss, so it is shown even after the host's state is saved. With a null manager the
        /// problem is reported and nothing is shown.
        /// </summary>
        public override void ShowNow(FragmentManager manager, string tag)
        {
            if (manager == null)
            {
                ReportingUtil.ReportException(new Exception("FragmentManager null in ChallengeInfoDialog.ShowNow"));
                return;
            }
            
            FragmentTransaction transaction = manager.BeginTransaction();
            transaction.Add(this, tag);
            transaction.CommitNowAllowingStateLoss();
        }
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.game_info_modal, container, false);
            
            SetupView(view);
            
            // Clears the window's default background so only the inflated layout is drawn around
            // the content.
            Dialog?.Window?.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
            
            return view;
        }

        public virtual void SetupView(View view)
        {
            // Without a challenge the dialog dismisses itself and shows a generic error alert. The
            // view is still returned to OnCreateView, but none of the properties below are
            // assigned.
            if (Challenge == null)
            {
                DismissAllowingStateLoss();
                var alert = new Alert.Builder().SetTitle("Error").SetMessage("Unable to load data.")
                    .AddAction(TextResource.DialogActionOK, AlertActionStyle.Default).Build();
                AlertUtil.PresentAlert(alert);
                return;
            }
            
            GameName = view.FindViewById<TextView>(Resource.Id.game_name_text_view);
            GameName.Text = Challenge?.SideGame?.SideGameTemplateName ?? string.Empty;

            GameType = view.FindViewById<TextView>(Resource.Id.scoring_text_view);
            // SideGame and Name are both null-checked here; a null Name leaves the label empty.
            GameType.Text = Challenge?.SideGame?.Name?.ToUpper() ?? string.Empty;
            
            GameSummary = view.FindViewById<TextView>(Resource.Id.description_label);
            GameSummary.Text = Challenge?.SideGameTemplateSummary?.Description ?? string.Empty;

            GameStages = view.FindViewById<TextView>(Resource.Id.stage_details_label);
            GameStages.Text = Challenge?.StageDetails ?? string.Empty;
            
            TotalWagers = view.FindViewById<TextView>(Resource.Id.total_wager_text_view);
            
            GameAmountByStage = view.FindViewById<TextView>(Resource.Id.payout_description_label);
            GameAmountByStage.Text = Challenge?.TotalAmountDescriptionText ?? string.Empty;
            
            GameAmount = view.FindViewById<TextView>(Resource.Id.game_amount_text_view);
            // Every link is null-conditional, so a missing inner Challenge yields null and the
            // label falls back to empty.
            GameAmount.Text = Challenge?.Challenge?.TotalBuyInAmount.GetStringValue() ?? string.Empty;
            Typeface typeface = Typeface.CreateFromAsset(GameAmount?.Context?.Assets, "RobotoMono-Regular.ttf");
            GameAmount?.SetTypeface(typeface, TypefaceStyle.Bold);
            // Accepted amounts use the primary button colour, while declined ones use the tertiary
            // colour and are struck through. GameAcceptedSwitchOnClick reapplies the same styling
            // on each toggle.
            GameAmount.SetTextColor(Challenge.IsAccepted ? 
                ColorUtil.GetColorFromResource(Context, Resource.Color.button_primary) : 
                ColorUtil.GetColorFromResource(Context, Resource.Color.text_tertiary));
            GameAmount.Paint.StrikeThruText = !Challenge.IsAccepted;
                        
            GameAcceptedSwitch = view.FindViewById<Switch>(Resource.Id.is_accepted_sw);
            // Click is raised only by user taps, so setting Checked on the next line only syncs
            // the switch and does not write back to the challenge.
            GameAcceptedSwitch.Click += GameAcceptedSwitchOnClick;
            GameAcceptedSwitch.Checked = Challenge.IsAccepted;
            
            ImageContainer = view.FindViewById<CardView>(Resource.Id.wager_profile_image_cv);
            UserImageView = view.FindViewById<ImageView>(Resource.Id.wager_profile_image);
            InitialsView = view.FindViewById<TextCircleView>(Resource.Id.profile_initials_view);

            var iconUrl = Challenge?.SideGame.GetIconUrl();
            ImageService.Instance.LoadUrl(iconUrl ?? string.Empty)
                .Transform(new CircleTransformation())
                .Into(UserImageView);
            
            CloseButton = view.FindViewById<Button>(Resource.Id.cds_close_btn);
            CloseButton.Click += CloseButtonOnClick;
        }

        private void CloseButtonOnClick(object sender, EventArgs e)
        {
            DismissAllowingStateLoss();
        }

        private void GameAcceptedSwitchOnClick(object sender, EventArgs e)
        {
            // Challenge is the object passed to GetInstance, so the new value is visible through
            // any other reference to that same object.
            Challenge.IsAccepted = GameAcceptedSwitch.Checked;
            GameAmount.SetTextColor(Challenge.IsAccepted ? 
                ColorUtil.GetColorFromResource(Context, Resource.Color.button_primary) : 
                ColorUtil.GetColorFromResource(Context, Resource.Color.text_tertiary));
            GameAmount.Paint.StrikeThruText = !Challenge.IsAccepted;
        }
        
        public override void OnDismiss(IDialogInterface dialog)
        {
            // The callback runs after the base dismissal, once any toggle has already been stored
            // on the challenge.
            base.OnDismiss(dialog);
            
            OnDismissAction?.Invoke();
        }
    }
}
