using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Account;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.Competitions.Leaderboard;
using CyleRa.Compete.Droid.Features.Profile;
using CyleRa.Compete.Droid.Features.Social.Friends;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.Competitions.Util;
using CyleRa.Social.Media;
using CyleRa.Social.Services;
using Cylera.Mobile.Services.AuthenticationService;
using ViewGroup = Android.Views.ViewGroup;

namespace CyleRa.Compete.Droid.Features.Competitions
{
    /// <summary>
    /// The detail of one competition: its rows and primary action from CompetitionDetailsViewModel,
    /// and the screens and dialogs the view model asks for (join, join code, leaderboard, edit,
    /// invites).
    /// </summary>
    [Activity]
    public class CompetitionDetailActivity : BaseActivity, ICompetitionDetailsViewManager
    {
        public const string CompetitionIdParamName = "CompetitionIdParamName";

        protected CompetitionDetailsViewModel viewModel;
        protected CompetitionDetailAdapter adapter;

        protected RecyclerView RecyclerView => FindViewById<RecyclerView>(Resource.Id.competition_detail_list);
        protected TextView ActionButton => FindViewById<TextView>(Resource.Id.competition_detail_action_btn);

        CompetitionDetailActionButtonItem primaryActionButton;

        public static void ShowCompetitionDetails(Context context, long competitionId)
        {
            var intent = new Intent(context, typeof(CompetitionDetailActivity));
            intent.PutExtra(CompetitionIdParamName, competitionId);
            context.StartActivity(intent);
        }

        public long CompetitionId { get; protected set; }

        public bool ShowRegistrationModal { get; set; }

        public bool JoinRecentCreatedCompModal { get; set; }

        public bool ClearBackStack { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_competition_detail);
            CompetitionId = Intent.GetLongExtra(CompetitionIdParamName, 0);

            adapter = new CompetitionDetailAdapter();
            RecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            RecyclerView.SetAdapter(adapter);
            ActionButton.Visibility = ViewStates.Gone;
            ActionButton.Click += (sender, e) => primaryActionButton?.Action?.Invoke();

            viewModel = CreateViewModel();
            viewModel.Initialize();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Reloads on every resume, so a join, edit or round made on another screen shows.
            viewModel.Load();
        }

        protected virtual CompetitionDetailsViewModel CreateViewModel()
        {
            var authenticationService = Locator.Get<IAuthenticationService>();
            var socialProfileService = Locator.Get<ISocialProfileService>();
            var competitionsService = Locator.Get<ICompetitionDetailsService>();
            var entriesService = Locator.Get<ICompetitionEntriesService>();
            var invitesService = Locator.Get<ICompetitionInvitesService>();
            var photoRepository = Locator.Get<IBitmapPhotoRepository>();

            return new CompetitionDetailsViewModel(this, authenticationService, socialProfileService, competitionsService, entriesService, invitesService, photoRepository);
        }

        /// <summary>
        /// After the create flow's join offer, back goes to the competitions home instead of the
        /// screens that made the competition.
        /// </summary>
        public override void OnBackPressed()
        {
            if (ClearBackStack)
            {
                MainActivity.ShowMainActivity(this, FeatureItem.Competitions, true);
                Finish();
                return;
            }
            base.OnBackPressed();
        }

        public void IsBusy(bool isBusy)
        {
            IsBusySpinnerXDialogFragment.IsBusy(this, isBusy);
        }

        public void CompetitionDetailResponse(List<BaseCompDetailItem> itemsList, CompetitionDetailActionButtonItem primaryActionButton)
        {
            adapter.Items = itemsList ?? new List<BaseCompDetailItem>();
            adapter.NotifyDataSetChanged();

            this.primaryActionButton = primaryActionButton;
            ActionButton.Text = primaryActionButton?.ActionText;
            ActionButton.Enabled = primaryActionButton?.Enable ?? false;
            ActionButton.Visibility = primaryActionButton == null ? ViewStates.Gone : ViewStates.Visible;

            // Set by the view model when an entry was just made: the registration confirmation
            // shows once, over the reloaded detail.
            if (ShowRegistrationModal)
            {
                ShowRegistrationModal = false;
                ShowRegistrationConfirmation();
            }
        }

        protected virtual void ShowRegistrationConfirmation()
        {
            new Alert.Builder()
                .SetTitle("You're Registered")
                .SetMessage(viewModel.JoinConfirmationMessage)
                .AddAction("Invite Friends", AlertActionStyle.Default, x => viewModel.InviteFriendsToCompetition())
                .AddAction("Book a Tee Time", AlertActionStyle.Default, x => viewModel.BookThisCourseForCompetition())
                .AddAction("Add to Calendar", AlertActionStyle.Default, x => viewModel.AddCompetitionToCalendar())
                .AddAction("Done", AlertActionStyle.Cancel, null)
                .Build()
                .PresentAlert();
        }

        public void ShowJoinCompetition(List<BaseJoinCompItem> joinCompItems)
        {
            UpdateJoinCompetitionModel(joinCompItems);
        }

        /// <summary>
        /// The join step: the golfer's handicap and gender as the entry will take them, with the
        /// items' edit and confirm actions.
        /// </summary>
        public void UpdateJoinCompetitionModel(List<BaseJoinCompItem> joinCompItems)
        {
            var items = joinCompItems ?? new List<BaseJoinCompItem>();
            var lines = items.Select(x => (x as JoinCompHCPItem)?.DescriptionText ?? (x as JoinCompGenderItem)?.SubTitleText).Where(x => !string.IsNullOrWhiteSpace(x));

            var builder = new Alert.Builder()
                .SetTitle("Join Competition")
                .SetMessage(string.Join("\n\n", lines));
            var actions = items.OfType<JoinCompBtnActionItem>().FirstOrDefault();
            if (actions != null)
            {
                builder.AddAction(actions.Action1Text, AlertActionStyle.Default, x => actions.ActionBtn1?.Invoke());
                builder.AddAction(actions.Action2Text, AlertActionStyle.Default, x => actions.ActionBtn2?.Invoke());
            }
            builder.AddAction("Cancel", AlertActionStyle.Cancel, null);
            builder.Build().PresentAlert();
        }

        public void AskForJoinCompetitionCode()
        {
            var dialog = BaseBottomSheetXDialogFragment.GetInstance();
            dialog.Title = "Join Code";
            dialog.Fragment = CompetitionJoinCodeFragment.Instance(code =>
            {
                dialog.CloseFragmentAction.Invoke();
                viewModel.VerifyJoinCompetitionCode(code);
            }, dialog.CloseFragmentAction);
            dialog.ShowNow(SupportFragmentManager, "CompetitionJoinCodeDialog");
        }

        public void OpenUrl(string url)
        {
            StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
        }

        public void ShowInviteFriends(long competitionId, long divisionId)
        {
            CompetitionInviteFriendListActivity.ShowCompetitionInviteFriendList(this, (int)competitionId, (int)divisionId);
        }

        /// <summary>
        /// Hands the competition's title and its start and end to the device's calendar.
        /// </summary>
        public void AddCompetitionToCalendar()
        {
            var competition = viewModel.Competition;
            var intent = new Intent(Intent.ActionInsert);
            intent.SetData(CalendarContract.Events.ContentUri);
            intent.PutExtra(CalendarContract.EventsColumns.Title, competition.Title);
            intent.PutExtra(CalendarContract.ExtraEventBeginTime, new DateTimeOffset(competition.GetStartTime()).ToUnixTimeMilliseconds());
            intent.PutExtra(CalendarContract.ExtraEventEndTime, new DateTimeOffset(competition.GetEndTime()).ToUnixTimeMilliseconds());
            StartActivity(intent);
        }

        /// <summary>
        /// The registered golfers and invites are listed on the invite screen, which offers
        /// inviting only to those allowed to.
        /// </summary>
        public void ShowRegistrationAndInvites(string joinCode, bool isAllowedToRemoveEntry, bool isAllowedToInvite, long competitionId, long divisionId)
        {
            CompetitionInviteFriendListActivity.ShowCompetitionInviteFriendList(this, (int)competitionId, (int)divisionId);
        }

        public void ShowCompetitionFormatInfo(string title, string message)
        {
            var dialog = BaseBottomSheetXDialogFragment.GetInstance();
            dialog.Title = title;
            dialog.HtmlInfo = message;
            dialog.ShowNow(SupportFragmentManager, "CompetitionFormatInfoDialog");
        }

        public void ShowCloseCompetition(long competitionId)
        {
            CloseCompetitionActivity.ShowCloseCompetition(this, competitionId);
        }

        public void ShowLeaderboard(long competitionId)
        {
            LiveLeaderboardActivity.ShowLiveLeaderboardActivity(this, competitionId);
        }

        public void ShowEditCompetition(long competitionId)
        {
            EditCompetitionActivity.ShowEditCompetition(this, competitionId);
        }

        public void ShowLoginView()
        {
            LoginActivity.Show(this, false);
        }

        public void ShowEditProfile()
        {
            CompetePersonalProfileActivity.ShowPersonalProfile(this);
        }

        protected override void Dispose(bool disposing)
        {
            viewModel?.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Rows of the competition detail: each row shows a title, a detail, an action and the status
    /// bar's buttons, as its item sets them.
    /// </summary>
    public class CompetitionDetailAdapter : RecyclerView.Adapter
    {
        public List<BaseCompDetailItem> Items { get; set; } = new List<BaseCompDetailItem>();

        public override int ItemCount => Items?.Count ?? 0;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.competition_detail_row, parent, false);
            return new CompetitionDetailRowViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var row = holder as CompetitionDetailRowViewHolder;
            row.Clear();

            switch (Items[position])
            {
                case CompetitionDetailHeaderItem header:
                    row.Set(header.CompetitionName, Join(header.Dates, header.Hours, header.VisibilityText), header.ActionText, header.EditAction);
                    break;
                case CompetitionDetailStatusBarItem statusBar:
                    row.SetButtons(statusBar.Items);
                    break;
                case CompetitionDetailActionButtonItem button:
                    row.Set(null, null, button.ActionText, button.Enable ? button.Action : null);
                    break;
                case CompetitionDetailFormatItem format:
                    row.Set(format.TitleText, Join(format.DescriptionText, format.DetailText), null, null, format.ShowInfoAction);
                    break;
                case CompetitionDetailItem detail:
                    row.Set(detail.TitleText, Join(detail.DescriptionText, detail.DetailText), null, null);
                    break;
                case CompetitionDetailInvitesItem invites:
                    row.Set(invites.TitleText, invites.Invites?.Count > 0 ? null : invites.EmptyMessage, invites.ActionText, invites.Action, invites.Action);
                    break;
                case CompetitionDetailHostItem host:
                    row.Set(host.TitleText, host.FullName, null, null);
                    break;
                case CompetitionDetailTitleItem title:
                    row.Set(title.TitleText, null, null, null);
                    break;
                case CompetitionDetailLeaderboardHeaderItem leaderboardHeader:
                    row.Set(Join(leaderboardHeader.PosHeaderValue, leaderboardHeader.PlayerHeaderValue, leaderboardHeader.ToTHeaderValue), null, null, null);
                    break;
                case CompetitionDetailLeaderboardItem entry:
                    row.Set(Join(entry.Position, entry.FullName), entry.Total, entry.MoreAction == null ? null : "More", entry.MoreAction, entry.ShowScorecardAction);
                    break;
                case CompetitionDetailAboutItem about:
                    row.Set(about.TitleText, about.DescriptionText, null, null);
                    break;
                case CompetitionDetailWinnerItem winner:
                    row.Set(winner.CompetitionName, Join(winner.CourseName, winner.PlayerFullName, Join(winner.ScoreLabel, winner.PlayerScore), winner.PlayerHCP), null, null);
                    break;
                case CompetitionDetailShareItem share:
                    row.Set(share.Title, Join(share.Description, share.CompetitionId, share.Password), share.ShareBtnText, share.ShareAction, share.ShareAction);
                    break;
            }
        }

        static string Join(params string[] parts)
        {
            return string.Join(" · ", parts.Where(x => !string.IsNullOrWhiteSpace(x)));
        }
    }

    public class CompetitionDetailRowViewHolder : RecyclerView.ViewHolder
    {
        public TextView TitleLabel => ItemView.FindViewById<TextView>(Resource.Id.detailRowTitle);
        public TextView DetailLabel => ItemView.FindViewById<TextView>(Resource.Id.detailRowDetail);
        public TextView ActionButton => ItemView.FindViewById<TextView>(Resource.Id.detailRowAction);
        public LinearLayout Buttons => ItemView.FindViewById<LinearLayout>(Resource.Id.detailRowButtons);

        Action action;
        Action rowAction;

        public CompetitionDetailRowViewHolder(View itemView) : base(itemView)
        {
            ActionButton.Click += (sender, e) => action?.Invoke();
            ItemView.Click += (sender, e) => rowAction?.Invoke();
        }

        public void Clear()
        {
            action = null;
            rowAction = null;
            Buttons.RemoveAllViews();
            Buttons.Visibility = ViewStates.Gone;
            Set(null, null, null, null);
        }

        public void Set(string title, string detail, string actionText, Action action, Action rowAction = null)
        {
            this.action = action;
            this.rowAction = rowAction;
            Show(TitleLabel, title);
            Show(DetailLabel, detail);
            Show(ActionButton, actionText);
        }

        /// <summary>
        /// One button a status bar item; an inactive item's button is disabled.
        /// </summary>
        public void SetButtons(List<BaseCompDetailStatusBarItem> items)
        {
            foreach (var item in items ?? new List<BaseCompDetailStatusBarItem>())
            {
                var button = new TextView(ItemView.Context) { Id = Resource.Id.detailRowButton, Text = item.ActionText, Enabled = item.Active };
                button.Click += (sender, e) => item.Action?.Invoke();
                Buttons.AddView(button);
            }
            Buttons.Visibility = ViewStates.Visible;
        }

        static void Show(TextView label, string text)
        {
            label.Text = text;
            label.Visibility = string.IsNullOrWhiteSpace(text) ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
