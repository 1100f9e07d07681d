using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Business.Rewards.Model.RewardItems;
using CyleRa.Business.Rewards.ViewManagers;
using CyleRa.Business.Rewards.ViewModels;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Droid.Base;
using CyleRa.Droid.Rewards.Adapters;
using CyleRa.Droid.Util;
using CyleRa.Mobile.AppStyle.Droid;
using SolreZo.AppConfig;

namespace CyleRa.Droid.Rewards
{
    /// <summary>
    /// The rewards list of a signed-in golfer, or the log-in prompt for a guest; the list is
    /// reloaded each time the screen starts, so it follows a log-in made meanwhile.
    /// </summary>
    public abstract class RewardsFragment : CourseAppsBaseFragment, IRewardsViewManager
    {
        protected RewardsViewModel ViewModel { get; private set; }

        protected SwipeRefreshLayout swipeRefresh;
        protected RecyclerView recyclerView;
        protected RewardsAdapter adapter;
        protected View loginView;
        protected TextView loginTitleView;
        protected TextView loginMessageView;
        protected Button loginButton;

        protected abstract RewardsViewModel CreateViewModel();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ViewModel = CreateViewModel();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_rewards, container, false);

            swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.rewards_list_refresh);
            swipeRefresh.Refresh += (sender, e) => ViewModel.ReloadRewards();

            adapter = new RewardsAdapter();
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.rewards_list);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Context));
            recyclerView.SetAdapter(adapter);

            loginView = view.FindViewById(Resource.Id.rewards_login_view);
            loginTitleView = view.FindViewById<TextView>(Resource.Id.rewards_login_title);
            loginMessageView = view.FindViewById<TextView>(Resource.Id.rewards_login_message);
            loginButton = view.FindViewById<Button>(Resource.Id.rewards_login_button);
            loginButton.Click += (sender, e) => LoginActivity.Show(Activity);

            ViewModel.Init();
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            ViewModel.ReloadRewards();
        }

        #region IRewardsViewManager
        public void InvokeActionOnUiThread(Action action) => Activity?.RunOnUiThread(action);

        public override void IsBusy(bool busy)
        {
            swipeRefresh.Refreshing = busy;
        }

        public void ShowLoginView(bool show)
        {
            loginView.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
            swipeRefresh.Visibility = show ? ViewStates.Gone : ViewStates.Visible;
        }

        public void SetLoginText(string title, string message, string buttonLabel)
        {
            loginTitleView.Text = title;
            loginMessageView.Text = message;
            loginButton.Text = buttonLabel;
        }

        public void ReloadRewardItems(List<RewardItemBase> rewardItems)
        {
            adapter.Items = rewardItems;
            adapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// The list shows all the items of the section under its title; a pull or the next start
        /// brings the whole list back.
        /// </summary>
        public void ShowAvailableRewards(string title, List<RewardItemBase> rewardItems)
        {
            var items = new List<RewardItemBase> { new RewardHeaderItem(title, false, true, null, null) };
            items.AddRange(rewardItems ?? new List<RewardItemBase>());
            ReloadRewardItems(items);
        }

        public void ShowRewardsInfoModal(RewardInfoConfigs info)
        {
            OpenUrlUtil.OpenInnerWebView(Context, info.Url, info.Title);
        }

        public void ShowRewardsInfoModal(string info, string title, int height)
        {
            ActionDialogFragment.NewInstance(title, info, 0, Business.ViewModels.MenuSettings.MenuResource.OkAction, string.Empty)
                .Show(FragmentManager, "rewardsInfo");
        }

        public void ShowElreLixTermsAndConditions(string title, string url)
        {
            OpenUrlUtil.OpenInnerWebView(Context, url, title);
        }

        public void OpenUrl(string url) => UrlUtil.TryOpenNativeInnerWebview(Context, url);

        public void CopyToClipboard(string text)
        {
            var clipboardManager = (ClipboardManager)Activity.GetSystemService(Context.ClipboardService);
            clipboardManager.PrimaryClip = ClipData.NewPlainText("Rewards Code", text);
        }
        #endregion
    }
}
