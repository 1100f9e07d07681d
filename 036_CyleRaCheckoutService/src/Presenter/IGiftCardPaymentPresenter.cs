using System;
using CyleRa.Checkout.Model.Pay;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Service.Presenter
{
	/// <summary>
	/// AddGiftCard carries the gift card number as a string.
	/// </summary>
	public interface IGiftCardPaymentPresenter
	{
		void UpdateLoadingUi();
		void UpdateUi();

		event EventHandler<StringEventArgs> AddGiftCard;
		void OnAddGiftCardResult(GiftCard giftCard);
		void OnAddGiftCardException(Exception exception);
	}
}
