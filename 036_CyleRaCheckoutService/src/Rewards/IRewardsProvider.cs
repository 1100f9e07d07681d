/*
 * Fetches a customer's rewards items by email address, asynchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service.Rewards
{
	public interface IRewardsProvider
	{
		Task<IList<RewardsItem>> GetCustomerRewards(string emailAddress);
	}
}
