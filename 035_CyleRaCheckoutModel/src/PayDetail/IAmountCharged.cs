/*
 * Lets any payment detail expose a settable Money amount that was charged.
 */
using CyleRa.Mobile.Models.DataContracts;


namespace CyleRa.Checkout.Model.PayDetail
{
	public interface IAmountCharged
	{
		Money AmountCharged { get; set; }
	}
}
