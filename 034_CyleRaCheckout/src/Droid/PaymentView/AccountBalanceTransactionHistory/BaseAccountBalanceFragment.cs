/*
 * Base fragment that shows an account balance per currency: a segmented row of currency buttons,
 * the total, an expiring-credits notice and a transaction list. OnCreate builds the view model.
 * OnCreateView finds the views, wires the adapter and then calls viewModel.Init. Results come back
 * through LoadAccountBalanceResults. Picking a segment stores the currency code on the shared
 * PaymentCardManager and asks the view model to reload. The init flag stays false until the first
 * result is loaded, so check changes made while the segments are first set up are ignored.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Service.Manager.Payment;
using CyleRa.Checkout.Service.Manager.Payment.AccountBalance.model;
using CyleRa.Droid.Views;
using Cylera.Mobile.Services.IoC;

namespace CyleRa.Checkout.Droid.PaymentView.AccountBalanceTransactionHistory {
	public abstract class BaseAccountBalanceFragment : BaseCheckoutModuleFragment, IAccountBalanceTransactionViewManager, RadioGroup.IOnCheckedChangeListener {

		protected AccountBalanceTransactionHistoryViewModel viewModel;
		/// <summary>
		/// Resolved from the service locator on each access.
		/// </summary>
		protected PaymentCardManager PaymentCardManager => ServiceLocator.Get<PaymentCardManager>();

		//Views
		protected bool init;
		protected AccountBalanceTransactionHistoryAdapter transactionAdapter;
		protected SegmentedGroup currencySegmentedGroup;
		protected TextView accountBalanceAmountTextView;
		protected FrameLayout accountBalanceExpiringView;
		protected TextView accountBalanceExpiringTextView;
		protected RecyclerView accountBalanceRecyclerView;

		public override void OnCreate(Bundle savedInstanceState) {
			base.OnCreate(savedInstanceState);
			viewModel = CreateViewModel();
		}

		protected virtual AccountBalanceTransactionHistoryViewModel CreateViewModel() {
			return new AccountBalanceTransactionHistoryViewModel(this);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			View parent = inflater.Inflate(Resource.Layout.fragment_account_balance, container, false);
			currencySegmentedGroup = parent.FindViewById<SegmentedGroup>(Resource.Id.currency_balance_segmented_group);
			accountBalanceAmountTextView = parent.FindViewById<TextView>(Resource.Id.account_balance_amount_textview);
			accountBalanceExpiringView = parent.FindViewById<FrameLayout>(Resource.Id.account_balance_expiring_framelayout);
			accountBalanceExpiringTextView = parent.FindViewById<TextView>(Resource.Id.account_balance_expiring_textview);
			accountBalanceRecyclerView = parent.FindViewById<RecyclerView>(Resource.Id.account_balance_recycler_view);
			currencySegmentedGroup.SetOnCheckedChangeListener(this);

			SetRecyclerAdapter();

			// Runs last because results are written into the views and adapter assigned above.
			viewModel.Init();

			return parent;
		}

		public virtual void OnCheckedChanged(RadioGroup group, int checkedId) {
			if (init) {
				// Folds checkedId into the range 1 to ChildCount. For example, with 4 children, id
				// 6 becomes 2.
				while (checkedId > currencySegmentedGroup.ChildCount) {
					checkedId -= currencySegmentedGroup.ChildCount;
				}

				// Maps the button to a currency index. The last child, the extras button, clamps
				// to the final currency: with 3 currencies and checkedId 4, the index is
				// min(3,4)-1 = 2.
				var checkedIndex = Math.Min(viewModel?.CurrenciesWithAvailableBalanceOrTransactionHistory?.Count ?? 0, checkedId) - 1;
				var currencyCode = string.Empty;
				if(checkedIndex <= viewModel?.CurrenciesWithAvailableBalanceOrTransactionHistory?.Count) {
					currencyCode = viewModel?.CurrenciesWithAvailableBalanceOrTransactionHistory[checkedIndex]?.Balance?.CurrencyCode;
				}

				// The selection is written before the reload is requested.
				PaymentCardManager.SelectedAccountBalanceCurrencyCode = currencyCode;

				viewModel.GetCurrencySpecificBalanceAndHistory();
			}
		}

		protected virtual void SetRecyclerAdapter() {
			transactionAdapter = new AccountBalanceTransactionHistoryAdapter();
			accountBalanceRecyclerView.SetLayoutManager(new LinearLayoutManager(Context));
			accountBalanceRecyclerView.SetAdapter(transactionAdapter);
		}

		public virtual void LoadAccountBalanceResults(AccountBalanceResult accountBalanceResult) {
			// A null result falls back to selected index 0.
			SetCurrencySegments(accountBalanceResult?.SelectableCurrencyCodes, accountBalanceResult?.SelectedCurrencyIndex ?? 0);

			accountBalanceAmountTextView.Text = accountBalanceResult?.AvailableBalanceTotalText;
			accountBalanceExpiringView.Visibility = string.IsNullOrWhiteSpace(accountBalanceResult?.ExpiringCreditsText)?ViewStates.Gone:ViewStates.Visible;
			accountBalanceExpiringTextView.Text = accountBalanceResult?.ExpiringCreditsText;

			var items = accountBalanceResult?.AccountBalanceTransactions;
			transactionAdapter.Items = items;
			transactionAdapter.NotifyDataSetChanged();

			// Set after the segments are checked, so the first load's own check changes do not
			// trigger a reload.
			init = true;
		}

		/// <summary>
		/// With two or more codes, the buttons before the last code get codes in order. The last
		/// code goes on the final child, the extras button. The children between are hidden, and
		/// the loop then ends by setting i past the end. Example: 5 children, 3 codes, selected
		/// index 1. Child 0 shows code 0. Child 1 shows code 1 and is checked. At i=2, child 4
		/// shows code 2 unchecked, and children 2 and 3 are hidden. With fewer than two codes, the
		/// whole group is hidden.
		/// </summary>
		protected virtual void SetCurrencySegments(List<string> selectableCurrencyCodes, int selectedCurrencyIndex) {
			if(selectableCurrencyCodes?.Count > 1) {
				for(int i = 0; i < currencySegmentedGroup.ChildCount; i++) {
					var segmentButton = currencySegmentedGroup.GetChildAt(i) as AppCompatRadioButton;
					// True when the selected currency is the last one, which sits on the extras
					// button rather than its own position.
					var hideExtra = selectedCurrencyIndex == selectableCurrencyCodes?.Count - 1;

					segmentButton.Checked = selectedCurrencyIndex == i && !hideExtra;

					if(i == (selectableCurrencyCodes?.Count - 1)) { // handle the extras button
						segmentButton = currencySegmentedGroup.GetChildAt(currencySegmentedGroup.ChildCount - 1) as AppCompatRadioButton;
						segmentButton.Checked = hideExtra;
						segmentButton.Text = selectableCurrencyCodes[i];
						segmentButton.Visibility = ViewStates.Visible;
						// A checked extras button gets white text and an unchecked one gets
						// control_normal.
						var colorResource = segmentButton.Checked ? Resource.Color.primary_text_white : Resource.Color.control_normal;
						segmentButton.SetTextColor(ContextCompat.GetColorStateList(Context, colorResource));
						for(int j = i; j < currencySegmentedGroup.ChildCount - 1; j++) {
							currencySegmentedGroup.GetChildAt(j).Visibility = ViewStates.Gone;
						}
						i = currencySegmentedGroup.ChildCount;
						continue;
					} else if(i < selectableCurrencyCodes?.Count) { // handle the others
						segmentButton.Text = selectableCurrencyCodes[i];
						segmentButton.Visibility = ViewStates.Visible;
					} else { // clear the extras
						segmentButton.Visibility = ViewStates.Gone;
					}
				}
			} else { // there are no currency segments
				currencySegmentedGroup.Visibility = ViewStates.Gone;
			}
		}

		public virtual void OnError(Exception ex) => ShowErrorDialog(ex);

		public virtual void InvokeActionOnUiThread(Action action) {
			if(this == null) return;
			RunOnUiThread(action);
		}

		/// <summary>
		/// Subclasses supply the busy indicator and the reservation detail navigation.
		/// </summary>
		public abstract void IsBusy(bool isBusy);
		public abstract void ShowReservationDetails(long resID);
	}
}
