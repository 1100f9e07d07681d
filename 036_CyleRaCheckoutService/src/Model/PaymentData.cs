/*
 * Tracks which payment type and wallet option the checkout will use, along with flags for which
 * methods, credits and gift cards apply. The selection methods change PaymentType and
 * SelectedPaymentOptionId together, and an option id of 0 means no option is chosen.
 */
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service.Manager;

namespace CyleRa.Checkout.Service.Model
{
	public class PaymentData
	{
		public bool IsCreditCardSelected => PaymentType == CheckoutPaymentType.CreditCard;
		public bool IsMasterPassSelected => PaymentType == CheckoutPaymentType.MasterPass;
		public bool IsApplePaySelected => PaymentType == CheckoutPaymentType.ApplePay;
		public bool IsPayPalSelected => PaymentType == CheckoutPaymentType.PayPal;
		public int SelectedPaymentOptionId { get; set; }

		public void SelectCreditCardPaymentOption(int walletOptionId)
		{
			PaymentType = CheckoutPaymentType.CreditCard;
			SelectedPaymentOptionId = walletOptionId;
		}

		public void DeleteWalletOption(int walletOptionId)
		{
			//If the item has been deleted, wipe out our reference
			if (SelectedPaymentOptionId == walletOptionId)
			{
				// The type is reset only when it is credit card, since the deleted id belonged to
				// a card.
				SelectedPaymentOptionId = 0;
				if (PaymentType == CheckoutPaymentType.CreditCard)
				{
					PaymentType = CheckoutPaymentType.None;
				}
			}
		}

		public void SetDefaultPaymentOption(Wallet wallet, GuestWallet guestWallet = null, bool force = false)
		{
			var cards = wallet?.CreditCards;
			if (cards != null && cards.Count > 0)
			{
				var preferredOptionId = wallet.GetPreferredPaymentOptionId();
				// The preferred card is applied when force is set or no type is chosen, or when
				// credit card is chosen without an option. For example, with PayPal selected and
				// force false it is not applied, but with force true it replaces PayPal.
				if (preferredOptionId != 0 && (!(!force && this.PaymentType != CheckoutPaymentType.None) || this.PaymentType == CheckoutPaymentType.CreditCard && this.SelectedPaymentOptionId == 0))
				{
					this.PaymentType = CheckoutPaymentType.CreditCard;
					this.SelectedPaymentOptionId = preferredOptionId;
				}

				// Fallback: the first card flagged IsDefault, used only while no option is chosen
				// and the type is None or credit card.
				if (this.SelectedPaymentOptionId == 0 && (this.PaymentType == CheckoutPaymentType.None || this.PaymentType == CheckoutPaymentType.CreditCard))
				{
					foreach (var card in cards)
					{
						if (card.IsDefault)
						{
							this.PaymentType = CheckoutPaymentType.CreditCard;
							this.SelectedPaymentOptionId = card.WalletOptionId;
							break;
						}
					}
				}
			}

			// A guest's card overrides any selection made above, whatever force is.
			if (guestWallet?.CreditCard != null)
			{
				this.PaymentType = CheckoutPaymentType.CreditCard;
				this.SelectedPaymentOptionId = guestWallet.CreditCard.WalletOptionId;
			}
		}

		public MasterPassPaymentCredentials MasterPassPaymentCredentials { get; set; }
		public bool IsPaymentManagerShown { get; set; }
		public bool IsMasterPassEnabled { get; set; }
		public bool IsAccountCreditApplicable { get; set; }
		public bool IsGiftCardApplicable { get; set; }
		/// <summary>
		/// Starts as credit card, not None.
		/// </summary>
		public CheckoutPaymentType PaymentType { get; set; } = CheckoutPaymentType.CreditCard;
		public bool IsApplyAccountCredit { get; set; } = true;
		public bool IsApplyGiftCard { get; set; } = true;
		public bool IsApplePayEnabled { get; set; }
		public bool IsPayPalEnabled { get; set; }
		/// <summary>
		/// The order id PayPal returns on approval, placed with the purchase.
		/// </summary>
		public string PayPalDirectPaymentOrderId { get; set; }

		/// <summary>
		/// Resets any type other than None or credit card to None and returns whether it did. A VIP
		/// purchase accepts only these two.
		/// </summary>
		public bool ClearInvalidVipPayment()
		{
			var isInvalid = IsInvalidVipPayment();
			if (isInvalid)
			{
				PaymentType = CheckoutPaymentType.None;
			}
			return isInvalid;
		}
		
		public bool IsInvalidVipPayment() => PaymentType != CheckoutPaymentType.None && !IsCreditCardSelected;

		public ChannelPaymentType SupportedPayment { get; set; }
	}
}
