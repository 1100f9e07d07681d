using System;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Service.EventArguments;

namespace CyleRa.Checkout.Service.Presenter
{
	/// <summary>
	/// AddGiftCard carries the gift card number and PIN the user typed.
	/// </summary>
	public interface IGiftCardPaymentPresenter
	{
		void UpdateLoadingUi();
		void UpdateUi();

		event EventHandler<GiftCardEventArgs> AddGiftCard;
		void OnAddGiftCardResult(GiftCard giftCard);
		void OnAddGiftCardException(Exception exception);
	}
}
