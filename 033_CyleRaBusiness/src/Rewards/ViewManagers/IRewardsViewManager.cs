using System;
using System.Collections.Generic;
using CyleRa.Business.Rewards.Model.RewardItems;
using SolreZo.AppConfig;

namespace CyleRa.Business.Rewards.ViewManagers
{
    /// <summary>
    /// The rewards screen as its view model drives it; calls may come off the UI thread, so the
    /// view model passes UI work through InvokeActionOnUiThread.
    /// </summary>
    public interface IRewardsViewManager
    {
        void InvokeActionOnUiThread(Action action);
        void IsBusy(bool busy);
        void OnError(Exception ex);
        void ShowMessage(string message);
        void ShowLoginView(bool show);
        void SetLoginText(string title, string message, string buttonLabel);
        void ReloadRewardItems(List<RewardItemBase> rewardItems);
        void ShowAvailableRewards(string title, List<RewardItemBase> rewardItems);
        void ShowRewardsInfoModal(RewardInfoConfigs info);
        void ShowRewardsInfoModal(string info, string title, int height);
        void ShowElreLixTermsAndConditions(string title, string url);
        void OpenUrl(string url);
        void CopyToClipboard(string text);
    }
}
