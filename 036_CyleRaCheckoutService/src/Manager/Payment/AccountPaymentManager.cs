/*
 * Keeps a cached Wallet for one email address and runs wallet operations through the payment
 * service, refreshing the cache after the server changes it. Each operation sets a private busy
 * flag whose setter raises the loading-change notification, and IsLoadingAccountPayment reports
 * true while any of them is set. Saving a card, removing an option and adding a gift card each
 * force a wallet re-query and rethrow its failure, so the operation's PassFail carries that
 * exception. The synchronous SetPrimaryCreditCard and RemovePaymentOption overrides update the
 * cached wallet and raise the updated event before delegating to the base class.
 */
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Checkout.Service.Manager.Payment
{
	public class AccountPaymentManager : BasePaymentManager
	{
		protected readonly string _emailAddress;
		private Wallet mWallet = null;
		public override Wallet Wallet
		{
			get => mWallet;
			protected set => mWallet = value;
		}

		public AccountPaymentManager(ICyleRaPaymentService paymentService, string emailAddress)
			: base(paymentService)
		{
			this._emailAddress = emailAddress;
		}

		#region IsLoading

		public override bool IsLoadingAccountPayment
		{
			get
			{
				return IsQueryingWallet ||
					IsSavingPaymentOption ||
					IsRemovingPaymentOption ||
					IsSettingPrimayCreditCard;
			}
		}

		public override bool IsLoadingGiftCard
		{
			get
			{
				return IsQueryingWallet ||
					base.IsLoadingGiftCard;
			}
		}

		private bool _isQueryingWallet = false;
		/// <summary>
		/// The setter also raises the wallet-updated event, so listeners are notified both when a
		/// query starts and when it ends.
		/// </summary>
		private bool IsQueryingWallet
		{
			get => _isQueryingWallet;
			set
			{
				_isQueryingWallet = value;
				TriggerOnLoadingChange();
				TriggerWalletUpdatedEvent();
			}
		}

		private bool _isSavingPaymentOption = false;
		public override bool IsSavingPaymentOption
		{
			get => _isSavingPaymentOption;
			protected set
			{
				_isSavingPaymentOption = value;
				TriggerOnLoadingChange();
			}
		}

		private bool _isRemovingPaymentOption = false;
		private bool IsRemovingPaymentOption
		{
			get => _isRemovingPaymentOption;
			set
			{
				_isRemovingPaymentOption = value;
				TriggerOnLoadingChange();
			}
		}

		private bool _isSettingPrimayCreditCard = false;
		private bool IsSettingPrimayCreditCard
		{
			get => _isSettingPrimayCreditCard;
			set
			{
				_isSettingPrimayCreditCard = value;
				TriggerOnLoadingChange();
			}
		}
		#endregion IsLoading

		#region GetWalletAsync

		public override async Task QueryWalletAsync(bool force)
		{
			var passFail = await GetWalletAsync(forceQuery: force);
		}

		/// <summary>
		/// When a cached wallet is used without forcing, only the updated event fires and the
		/// returned PassFail carries no Data. If a query is already running, an empty PassFail is
		/// returned without waiting for that query.
		/// </summary>
		public async Task<PassFail<Wallet>> GetWalletAsync(bool forceQuery = false)
		{
			var passFail = new PassFail<Wallet>();

			var wallet = Wallet;

			if (wallet != null && !forceQuery)
			{
				TriggerWalletUpdatedEvent();
			}
			else if ((wallet == null
						|| forceQuery))
			{
				if (!this.IsQueryingWallet)
				{
					this.IsQueryingWallet = true;

					try
					{
						wallet = await _paymentService.GetWalletAsync(_emailAddress);
						Wallet = wallet;
						if (wallet?.AccountBalances?.Count > 0)
							wallet.AccountBalances = wallet.AccountBalances.OrderByDescending(x => x.Balance?.Value ?? 0).ToList();
						passFail.Data = wallet;
					}
					catch (Exception e)
					{
						passFail.Exception = e;
					}

					// The flag is cleared after the try/catch, so it resets whether the query
					// succeeded or failed.
					this.IsQueryingWallet = false;
				}
			}

			return passFail;
		}

		#endregion

		#region SaveCreditCard

		protected override async Task<PassFail<CreditCardPaymentOption>> SaveCreditCardAsync(CreditCardPaymentOption creditCard)
		{
			var passFail = new PassFail<CreditCardPaymentOption>();

			IsSavingPaymentOption = true;
			try
			{
				await _paymentService.SaveCreditCardAsync(_emailAddress, creditCard);

				//It currently doens't give us back id to match against with save :'(
				GetWalletAsync(forceQuery: true).Result.ThrowException();
				CreditCardPaymentOption savedCC = null;
				foreach (var currCC in Wallet.CreditCards)
				{
					if (currCC.Equals(creditCard))
					{
						savedCC = currCC;
						break;
					}
				}

				if (savedCC == null)
				{
					//This will pick the first card with the same last four
					foreach (var currCC in Wallet.CreditCards)
					{
						var lastFour = creditCard.LastFour;
						if (currCC.LastFour == lastFour)
						{
							savedCC = currCC;
							break;
						}
					}
				}

				passFail.Data = savedCC;
			}
			catch (Exception e)
			{
				passFail.Exception = e;
			}

			IsSavingPaymentOption = false;

			return passFail;
		}

		#endregion

		#region RemoveCreditCard

		public override void RemovePaymentOption(CreditCardPaymentOption creditCard)
		{
			// The card is removed from the cached list first, and the updated event fires only if
			// the card was actually in it.
			var removeCC = (Wallet?.CreditCards.Remove(creditCard) ?? false);

			if (removeCC)
			{
				TriggerWalletUpdatedEvent();
			}

			base.RemovePaymentOption(creditCard);
		}

		protected override async Task<PassFail<bool>> RemovePaymentOptionAsync(PaymentOptionBase paymentOption, bool isDefault)
		{
			var passFail = new PassFail<bool>();

			IsRemovingPaymentOption = true;
			try
			{
				int optionId = paymentOption.WalletOptionId;
				await _paymentService.RemovePaymentOptionAsync(_emailAddress, optionId, isDefault);

				// A failed refresh is thrown into the catch, so Exception is set and Data stays
				// false even though the server removal completed.
				GetWalletAsync(forceQuery: true).Result.ThrowException();

				passFail.Data = true;
			}
			catch (Exception e)
			{
				passFail.Exception = e;
			}

			IsRemovingPaymentOption = false;

			return passFail;
		}
		#endregion RemoveCreditCard

		#region SetPrimaryCreditCard

		public override void SetPrimaryCreditCard(CreditCardPaymentOption creditCard)
		{
			// Clears the first default card found if it is a different card, then marks the given
			// card as default. The updated event fires only when the default actually changes.
			CreditCardPaymentOption currDefaultCC = null;
			var creditCards = this.Wallet?.CreditCards ?? new List<CreditCardPaymentOption>();

			foreach (var cc in creditCards)
			{
				if (cc.IsDefault)
				{
					currDefaultCC = cc;
					if (!currDefaultCC.Equals(creditCard))
					{
						currDefaultCC.IsDefault = false;
					}
					break;
				}
			}

			if (currDefaultCC == null || !currDefaultCC.Equals(creditCard))
			{
				creditCard.IsDefault = true;

				TriggerWalletUpdatedEvent();
			}

			base.SetPrimaryCreditCard(creditCard);
		}

		protected override async Task<PassFail<bool>> SetPrimaryCreditCardAsync(CreditCardPaymentOption creditCard)
		{
			var passFail = new PassFail<bool>();

			IsSettingPrimayCreditCard = true;
			try
			{
				await _paymentService.SetPrimaryCreditCardAsync(_emailAddress, creditCard);

				var creditCards = this.Wallet?.CreditCards;
				// Mirrors the server change in the cached list: the given card becomes the default
				// and any other default card is cleared.
				if (creditCards.Count > 0)
				{
					foreach (var cc in creditCards)
					{
						if (cc.Equals(creditCard))
						{
							cc.IsDefault = true;
						}
						else if (cc.IsDefault && !cc.Equals(creditCard))
						{
							cc.IsDefault = false;
						}
					}

					TriggerWalletUpdatedEvent();
				}

				passFail.Data = true;
			}
			catch (Exception e)
			{
				passFail.Exception = e;
			}

			IsSettingPrimayCreditCard = false;

			return passFail;
		}

		#endregion SetPrimaryCreditCard

		#region Gift Card

		protected override async Task<GiftCard> AddGiftCardSimpleAsync(string number)
		{
			//to check to see if it's a valid gift card number
			var passFail = await GetGiftCardAsync(number);
			// The number is first looked up to confirm it is a valid gift card. An invalid number
			// throws before anything is added. The returned card is the one from this lookup, not
			// from the refreshed wallet.
			passFail.ThrowException();

			await _paymentService.AddGiftCardAsync(_emailAddress, number);

			GetWalletAsync(true).Result.ThrowException();

			return passFail.Data;
		}
		#endregion Gift Card
	}
}
