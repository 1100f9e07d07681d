/*
 * Wraps each reward item, in order, in a RewardsItemViewModel. When the input is null or empty,
 * AvailableRewards stays null rather than becoming an empty list.
 */
using System.Collections.Generic;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Mobile.Rewards.ViewModels
{
	public class RewardsAvailableViewModel
	{
		public IList<RewardsItemViewModel> AvailableRewards { get; private set; }

		public RewardsAvailableViewModel(IList<RewardsItem> availableRewards)
		{
			if (availableRewards != null && availableRewards.Count > 0)
			{
                AvailableRewards = new List<RewardsItemViewModel>();
				foreach (RewardsItem rewardItem in availableRewards)
				{
                    AvailableRewards.Add(new RewardsItemViewModel(rewardItem));
				}
			}
		}
	}
}
