/*
 * Exposes a RewardsItem's code, name and formatted expiration and issue dates for display. Each
 * value is null when the item, or the date it needs, is missing.
 */
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Mobile.Rewards.ViewModels
{
	public class RewardsItemViewModel
	{
        public RewardsItem RewardsItem { get; private set; }

        public string RewardCode => RewardsItem?.RewardCode;

        public string RewardName => RewardsItem?.RewardName;

        public string ExpirationDate
        {
            get
            {
                if (RewardsItem != null && RewardsItem?.ExpirationDate != null)
                {
                    // The date is converted to UTC before its month, day and year are taken, so a
                    // local time near midnight can show as the neighbouring day.
                    var expirationDateUtc = RewardsItem.ExpirationDate.Value.ToUniversalTime();
                    return RewardsModuleResource.ExpirationDateCopy(expirationDateUtc.Month, expirationDateUtc.Day, expirationDateUtc.Year);
                }
                return null;
            }
        }

        public string IssueDate
        {
            get
            {
                if (RewardsItem != null && RewardsItem?.IssueDate != null)
                {
                    var earnedDateUtc = RewardsItem.IssueDate.Value.ToUniversalTime();
                    return RewardsModuleResource.EarnedDateCopy(earnedDateUtc.Month, earnedDateUtc.Day, earnedDateUtc.Year);
                }
                return null;
            }
        }

        public RewardsItemViewModel(RewardsItem rewardsItem)
        {
            RewardsItem = rewardsItem;
        }
	}
}
