/*
 * Holds a guest's credit card and gift cards. A currency-keyed index of the gift cards is kept in
 * step with the observable set through its CollectionChanged event. The set ignores duplicate adds
 * and rejects replacement by index, so the index only has to follow additions and removals.
 */
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace CyleRa.Checkout.Service.Manager
{
	public class GuestWallet
	{
		public readonly IDictionary<string, ISet<GiftCard>> CurrencyGiftCards = new ConcurrentDictionary<string, ISet<GiftCard>>();
		internal readonly ObservableSet<GiftCard> GiftCards = new ObservableSet<GiftCard>();

		public GuestWallet()
		{
			GiftCards.CollectionChanged += OnGiftCardChange;
		}

		public CreditCardPaymentOption CreditCard { get; set; }
		
		public decimal GetGiftCardTotal(string currencyCode)
		{
			var currencyCodeLower = currencyCode?.ToLower() ?? string.Empty;
			// Matching lowercases both sides, so "usd" totals cards in "USD". The
			// CurrencyGiftCards index, by contrast, is keyed by the exact code.
			return GiftCards?.Where(g => g.Balance.CurrencyCode.ToLower() == currencyCodeLower).Select(g => g.Balance.Value).Sum() ?? 0;
		}

		private void OnGiftCardChange(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			//Remove the element from the old currency-based set

			if (e?.OldItems?.Count > 0)
			{
				foreach (GiftCard oldGiftCard in e.OldItems)
				{
					var currencyKey = oldGiftCard.Balance.CurrencyCode;
					ISet<GiftCard> currencyGiftCards;
					// A removed card whose currency has no set is skipped, not treated as an
					// error.
					if (CurrencyGiftCards.TryGetValue(currencyKey, out currencyGiftCards))
					{
						currencyGiftCards.Remove(oldGiftCard);
					}
				}
			}

			//Add the element to the new currency-based set
			if (e?.NewItems?.Count > 0)
			{
				foreach (GiftCard newGiftCard in e.NewItems)
				{
					var currencyKey = newGiftCard.Balance.CurrencyCode;

					ISet<GiftCard> currencyGiftCards;
					// The first card seen in a currency creates that currency's set.
					if (!CurrencyGiftCards.TryGetValue(currencyKey, out currencyGiftCards))
					{
						currencyGiftCards = new HashSet<GiftCard>();
						CurrencyGiftCards.Add(currencyKey, currencyGiftCards);
					}

					currencyGiftCards.Add(newGiftCard);
				}
			}
		}
	}

	internal class ObservableSet<T> : ObservableCollection<T>
	{
		protected override void InsertItem(int index, T item)
		{
			// Adding a card that is already present does nothing and raises no change event, so
			// the currency index is never given duplicates.
			if (!Contains(item))
			{
				base.InsertItem(index, item);
			}
		}

		protected override void SetItem(int index, T item)
		{
			// Replacement is refused so every change reaches the index as an add or a remove.
			throw new NotSupportedException();
		}
	}
}
