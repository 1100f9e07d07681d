/*
 * Notified when customer rewards load or fail to load.
 */
using System;

namespace CyleRa.Checkout.Service.Rewards
{
	public interface IRewardsDelegate
	{
		void OnCustomerRewardsReceived();

		void OnCustomerRewardsError(Exception error);
	}
}
