/*
 * Adds a legacy tee-time credit section to the rewards screen after the base section has been
 * added. It points the inherited credit id list and image type at one fixed id before asking for
 * the platform list. The section header is always added, and the terms link only when the list has
 * entries.
 */
using System.Collections.Generic;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Mobile.Rewards;
using SolreZo.AppConfig;
using CyleRa.Business.Rewards.Model.DataContracts;
using CyleRa.Business.Rewards.Model.RewardItems;
using CyleRa.Business.Rewards.ViewManagers;

namespace CyleRa.Business.Rewards.ViewModels
{
    /// <summary>
    /// Elrelix rewards screen. Every reward gets the same display name, and only available tee-time
    /// credits are listed.
    /// </summary>
    public class ElreLixViewModel : RewardsViewModel
    {
        public ElreLixViewModel(IRewardsViewManager viewManager)
        : base(viewManager)
        {
        }
        protected override string GetRewardName(RewardsItem reward)
        {
            return RewardsModuleResource.ElreLixRewardsName;
        }

        protected override void AddLegacyDealPassRewardsSection(List<RewardItemBase> rewardItems)
        {
            base.AddLegacyDealPassRewardsSection(rewardItems);

            // These inherited fields must be set before GetPlatformSpecificTeeTimeCreditsList
            // runs. They keep these values afterwards.
            teeTimeCreditIdArray = new int[] { 6340 };
            teeTimeCreditImage = RewardItemType.TODealPassReward;
            var modifiedList = GetPlatformSpecificTeeTimeCreditsList();

            // The header is added even when the list is empty. GetHeaderItem receives the list and
            // can use it.
            rewardItems.Add(GetHeaderItem(RewardsModuleResource.ElreLixLegacyDealPassRewards, modifiedList));
            rewardItems.AddRange(GetXNumberOfRewards(modifiedList));

            // The terms link opens through the view manager with the inherited title and URL.
            if (modifiedList.Count > 0)
            {
                rewardItems.Add(new RewardPlainText(TermsAndConditionHtml, () => viewManager.ShowElreLixTermsAndConditions(TermsAndConditionTitle, TermsAndConditionUrl)));
            }
        }

        protected override bool FilterTeeTimeCredits(TeeTimeCredit item)
        {
            return item.IsAvailable;
        }
    }
}
