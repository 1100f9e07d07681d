/*
 * Binds one transaction item to a row's views. SetUI fills the text fields, hides the reference
 * and expiration lines when they are blank, colours the expiration text and chooses an icon. The
 * view lookups are properties, so each access runs FindViewById again. The click handler is
 * attached once, on the first SetUI, and reads the item field. A recycled row therefore forwards
 * clicks to whichever item was bound to it last.
 */
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service.Manager.Payment.AccountBalance.model;

namespace CyleRa.Checkout.Droid.PaymentView.AccountBalanceTransactionHistory {
	public class AccountBalanceTransactionViewHolder : RecyclerView.ViewHolder {
		/// <summary>
		/// Guards the one-time click wiring, because a holder is bound many times over its life.
		/// </summary>
		protected bool isInitalized;
		/// <summary>
		/// Updated on every bind so the single click handler always acts on the current item.
		/// </summary>
		protected AccountBalanceTransactionItem transactionItem;

		protected FrameLayout IconFrameLayout => ItemView.FindViewById<FrameLayout>(Resource.Id.transaction_icon_fl);
		protected ImageView IconImageView => ItemView.FindViewById<ImageView>(Resource.Id.transaction_icon_iv);
		protected TextView DescriptionTextView => ItemView.FindViewById<TextView>(Resource.Id.transaction_description_tv);
		protected TextView CreatedDateTextView => ItemView.FindViewById<TextView>(Resource.Id.transaction_created_date_tv);
		protected TextView ExpirationTextView => ItemView.FindViewById<TextView>(Resource.Id.transaction_expiration_tv);
		protected TextView ReservationIdTextView => ItemView.FindViewById<TextView>(Resource.Id.transaction_reservation_tv);
		protected TextView AmountTextView => ItemView.FindViewById<TextView>(Resource.Id.transaction_amount_tv);

		public AccountBalanceTransactionViewHolder(View itemView) : base(itemView) {}

		public virtual void SetUI(AccountBalanceTransactionItem transactionItem) {
			// Attaching the handler on every bind would stack handlers, and one tap would then
			// call OnClick several times.
			if(!isInitalized) {
				Initialize();
				isInitalized = true;
			}

			this.transactionItem = transactionItem;

			DescriptionTextView.Text = transactionItem?.Description;
			CreatedDateTextView.Text = transactionItem?.CreatedDate;
			ReservationIdTextView.Text = transactionItem?.ReferenceID;
			ReservationIdTextView.Visibility = string.IsNullOrWhiteSpace(transactionItem?.ReferenceID) ? ViewStates.Gone : ViewStates.Visible;
			ExpirationTextView.Text = transactionItem?.ExpirationDate;

			// Items flagged as expiring within the window use the control_normal colour. All
			// others use grey_700.
			var colorId = transactionItem.IsExpiringInXDays ? Resource.Color.control_normal : Resource.Color.grey_700;
			ExpirationTextView.SetTextColor(ContextCompat.GetColorStateList(ItemView.Context, colorId));
			ExpirationTextView.Visibility = string.IsNullOrWhiteSpace(transactionItem?.ExpirationDate) ? ViewStates.Gone : ViewStates.Visible;

			AmountTextView.Text = transactionItem?.TransactionAmount;
			SetTransactionIconImage(transactionItem?.TransactionIcon);
		}

		protected virtual void SetTransactionIconImage(TransactionIconEnum? transactionIcon) {
			// A null or unlisted icon value falls back to the credit disks icon.
			var iconId = transactionIcon switch
			{
				TransactionIconEnum.TransactionIconCredit => Resource.Drawable.ic_transaction_disks, 
				TransactionIconEnum.TransactionIconExpireSoon => Resource.Drawable.ic_transaction_calendar_check,
				TransactionIconEnum.TransactionIconExpired => Resource.Drawable.ic_transaction_reverse,
				TransactionIconEnum.TransactionIconFundsReceved => Resource.Drawable.ic_transaction_dual_arrows,
				TransactionIconEnum.TransactionIconVoucherExpired => Resource.Drawable.ic_transaction_calendar_filled_x,
				TransactionIconEnum.TransactionIconVoucherUsed => Resource.Drawable.ic_transaction_person_edit, 
				_ => Resource.Drawable.ic_transaction_disks,
			};

			IconImageView.SetImageResource(iconId);
		}

		protected virtual void Initialize() {
			ItemView.Click += (s, e) => {
				transactionItem?.OnClick();
			};
		}
	}
}
