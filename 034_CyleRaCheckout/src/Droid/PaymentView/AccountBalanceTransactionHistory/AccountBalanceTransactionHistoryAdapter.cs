/*
 * Supplies a RecyclerView with account-balance transaction items. Every row except the last is
 * shown as a transaction row. The last row reuses the opt-in module layout, with its switch
 * hidden, to show that item's expiration date text. GetItemViewType returns the layout resource id
 * itself as the view type, so OnCreateViewHolder inflates that id directly and picks the holder
 * class from it.
 */
using System.Collections.Generic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Service.Manager.Payment.AccountBalance.model;

namespace CyleRa.Checkout.Droid.PaymentView.AccountBalanceTransactionHistory {
	public class AccountBalanceTransactionHistoryAdapter : RecyclerView.Adapter {
		public List<AccountBalanceTransactionItem> Items { get; set; }

		/// <summary>
		/// A null list yields zero rows rather than throwing.
		/// </summary>
		public override int ItemCount => Items?.Count ?? 0;

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) {
			var item = Items?[position];

			if(holder is AccountBalanceTransactionViewHolder transactionHolder) {
				transactionHolder.SetUI(item);
			}
			else if(holder is OptinToggleViewHolder optinHolder) {
				// Only the copy text is used here, so the toggle is hidden.
				optinHolder.OptinSwitch.Visibility = ViewStates.Gone;
				optinHolder.OptinCopy.Text = item?.ExpirationDate;
			}
		}

		public override int GetItemViewType(int position) {
			var item = Items[position];
			var isLast = ItemCount - 1 == position;

			// With three items, positions 0 and 1 get the transaction layout and position 2 gets
			// the opt-in layout. A one-item list shows only the opt-in row. A null item throws.
			if(item != null && !isLast) {
				return Resource.Layout.item_account_balance_transaction;
			} else if(item != null && isLast) {
				return Resource.Layout.item_optin_checkout_module;
			} else throw new System.NotSupportedException($"Unsupported item: {item?.GetType()}");
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) {
			var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
			if(viewType == Resource.Layout.item_account_balance_transaction) {
				return new AccountBalanceTransactionViewHolder(view);
			} else if(viewType == Resource.Layout.item_optin_checkout_module) {
				return new OptinToggleViewHolder(view);
			} else throw new System.NotSupportedException($"Unsupported viewType: {viewType}");
		}
	}
}
