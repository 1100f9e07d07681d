/*
 * Shows a promo code and raises a string event to remove it.
 */
using System;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Service.Views
{
	public interface IPromoCodeRemoveView
	{
		event EventHandler<StringEventArgs> OnRemovePromoCode;

		string PromoCode { get; set; }
	}
}
