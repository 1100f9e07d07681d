/*
 * Loads the signed-in account's balance history for each currency and builds the display result
 * for one selected currency, which it passes to the view manager. Init shows the busy state and
 * then, on a background task, runs the load followed by the build, so the build always reads the
 * list the load has just filled. The load keeps only currencies that have a balance or
 * transactions, with the highest balance first. The build picks the currency chosen in
 * PaymentCardManager, or else the first in that list, and formats its total, expiry warning and
 * transaction rows. Every call to the view goes through InvokeActionOnUiThread.
 */
using System;
using CyleRa.Checkout.Model;
using Cylera.Mobile.Services.Common.Util;
using Cylera.Mobile.Services.IoC;
using CyleRa.Checkout.Service.Manager.Payment.AccountBalance.model;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Checkout.Service.Util;

namespace CyleRa.Checkout.Service.Manager.Payment
{
	public class AccountBalanceTransactionHistoryViewModel
	{
		protected IAccountBalanceTransactionViewManager viewManager;
		/// <summary>
		/// Each of these properties resolves its service from ServiceLocator on every access and
		/// keeps nothing.
		/// </summary>
		protected CyleRaApiService ApiService { get => ServiceLocator.Get<CyleRaApiService>(); }
		protected AccountPaymentService AccountPaymentService { get => ServiceLocator.Get<AccountPaymentService>(); }
		protected PaymentCardManager PaymentCardManager { get => ServiceLocator.Get<PaymentCardManager>(); }
		/// <summary>
		/// Stays null if the load throws or the API returns null; the build then yields a "No
		/// Credit" result with index 0 and no currency codes.
		/// </summary>
		public List<AccountBalanceHistory> CurrenciesWithAvailableBalanceOrTransactionHistory;
		public AccountBalanceTransactionHistoryViewModel(IAccountBalanceTransactionViewManager viewManager)
		{
			this.viewManager = viewManager ?? throw new ArgumentNullException("viewManager");
		}

		public virtual void Init()
		{
			IsBusy(true);
			// Init returns at once. Because the load catches its own exceptions, a failed load
			// reports OnError and the build still runs, which is also where IsBusy(false) is sent.
			Task.Run(async () =>
			   {
				   await LoadAccountBalancesAndTransactionsAsync();
				   GetCurrencySpecificBalanceAndHistory();
			   });
		}

		protected virtual async Task LoadAccountBalancesAndTransactionsAsync()
		{
			try
			{
				var allCurrencyAccounts = await this.ApiService?.GetAccountBalanceHistory(this.AccountPaymentService.EmailAddress);

				// A currency with balance 0 and no transactions is dropped, while one with balance
				// 5 and no transactions is kept. Sorting by balance descending makes the first
				// entry the largest balance, which the build uses as its default.
				this.CurrenciesWithAvailableBalanceOrTransactionHistory = allCurrencyAccounts?.Where(x => x?.AccountBalanceTransactions?.Count >= 1 || x?.Balance?.Value > 0)
																					.OrderByDescending(x => x?.Balance?.Value)
																					.ToList();
			}
			catch (Exception ex)
			{
				OnError(ex);
			}
		}

		public virtual void GetCurrencySpecificBalanceAndHistory()
		{
			IsBusy(true);

			string selectedCurrencyCodeString = this.PaymentCardManager?.SelectedAccountBalanceCurrencyCode ?? string.Empty;

			// With no stored selection, the default is the currency with the highest balance.
			if (string.IsNullOrWhiteSpace(selectedCurrencyCodeString))
				selectedCurrencyCodeString = CurrenciesWithAvailableBalanceOrTransactionHistory?.FirstOrDefault()?.Balance?.CurrencyCode;


			// Currency codes are compared case-insensitively by lowercasing both sides.
			var selectedCurrencyResults = CurrenciesWithAvailableBalanceOrTransactionHistory
				?.Where(x => (x?.Balance?.CurrencyCode.ToLower()).Equals(selectedCurrencyCodeString.ToLower()))
				.FirstOrDefault();

			var listCurrencyOptions = CurrenciesWithAvailableBalanceOrTransactionHistory
				?.Select(x => x?.Balance?.CurrencyCode)
				.ToList();

			// Falls back to 0 only when the option list is null; FindIndex itself returns -1 when
			// no entry matches.
			int selectedCurrencyIndex = listCurrencyOptions?.FindIndex(x => x.Equals(selectedCurrencyResults?.Balance?.CurrencyCode)) ?? 0;

			string availableBalanceTotalText = "No Credit";
			string expiringCreditsText = string.Empty;
			List<AccountBalanceTransactionItem> accountBalanceTransactions = new List<AccountBalanceTransactionItem>();

			if (selectedCurrencyResults != null)
			{
				availableBalanceTotalText = MoneyUtil.GetCurrencySymbolMoney(selectedCurrencyResults?.Balance?.CurrencyCode, selectedCurrencyResults?.Balance?.Value ?? 0);
				availableBalanceTotalText = FormatMoneyUtil.RemoveCAFromCADCurrency(selectedCurrencyResults?.Balance?.CurrencyCode,
													availableBalanceTotalText);

				expiringCreditsText = GetExpiringSoonText(selectedCurrencyResults?.AccountBalanceTransactions);

				accountBalanceTransactions = GetAccountBalanceTransactionsItems(selectedCurrencyResults?.AccountBalanceTransactions, selectedCurrencyResults?.Balance?.CurrencyCode);

				// A trailing notice row that carries its text in the ExpirationDate slot.
				accountBalanceTransactions.Add(new AccountBalanceTransactionItem() { ExpirationDate = PaymentManagerResource.TransactionOnlyAvaliable12Months });
			}
			else
			{
				// With no matching currency, this notice is the only row shown.
				accountBalanceTransactions.Add(new AccountBalanceTransactionItem() { ExpirationDate = PaymentManagerResource.NoTransactionsInTheLast12Months });
			}

			var accountBalanceResults = new AccountBalanceResult()
			{
				SelectedCurrencyIndex = selectedCurrencyIndex,
				SelectableCurrencyCodes = listCurrencyOptions,
				AvailableBalanceTotalText = availableBalanceTotalText,
				ExpiringCreditsText = expiringCreditsText,
				AccountBalanceTransactions = accountBalanceTransactions
			};

			// The build runs on the background task started by Init, so the view update has to be
			// marshalled to the UI thread.
			InvokeActionOnUiThread(() =>
			{
				viewManager?.LoadAccountBalanceResults(accountBalanceResults);
			});

			IsBusy(false);
		}

		/// <summary>
		/// Takes the earliest expiration date that is still in the future. The text is returned
		/// only if that date falls before now plus the warning days. For example, with 30 warning
		/// days, credit expiring in 10 days gives the text, and credit expiring in 40 days gives an
		/// empty string. With no future expiry the nullable comparison is false, so the result is
		/// empty.
		/// </summary>
		protected virtual string GetExpiringSoonText(IList<AccountBalanceTransaction> transactions)
		{
			// Is there any credit expiring in the next warning x days
			var warningDate = DateTime.Now.AddDays(PaymentManagerResource.WarnAboutCreditExpiringInXDaysDouble);
			var nextExpirationDate = transactions?.Where(x => x?.ExpirationDate > DateTime.Now)
										.OrderBy(x => x?.ExpirationDate)
										.Select(x => x?.ExpirationDate)
										.FirstOrDefault();

			string shortDate = !nextExpirationDate.HasValue ? string.Empty : $"{nextExpirationDate:MMM d}";
			string expiringCreditsText = string.Format(PaymentManagerResource.PartOfYourBalanceExpiringOnDate, shortDate);

			return (nextExpirationDate < warningDate ? expiringCreditsText : string.Empty);
		}

		protected virtual List<AccountBalanceTransactionItem> GetAccountBalanceTransactionsItems(IList<AccountBalanceTransaction> transactions, string currencyCode)
		{
			List<AccountBalanceTransactionItem> accountBalanceTransactions = new List<AccountBalanceTransactionItem>();

			// Rows are listed newest first.
			transactions = transactions?.OrderByDescending(x => x?.CreatedDate)?.ToList();
			if (transactions != null)
			{

				foreach (AccountBalanceTransaction transaction in transactions)
				{
					long resId;
					// The amount is the signed change in balance: an old balance of 50 and a new
					// one of 30 gives -20.
					decimal value = (decimal)((transaction?.NewBalance - transaction?.OldBalance) ?? 0);
					string shortCurrencyValue = MoneyUtil.GetCurrencySymbolMoney(currencyCode, value);
					shortCurrencyValue = FormatMoneyUtil.RemoveCAFromCADCurrency(currencyCode,
													shortCurrencyValue);

					string shortDate = transaction == null || transaction.CreatedDate == null ? string.Empty : $"On {transaction?.CreatedDate:MMM d, yyyy}";
					// A null expiration date makes both comparisons false, so the row counts as
					// neither expired nor expiring, and its date text is empty.
					bool isTransExpired = transaction?.ExpirationDate < DateTime.Now;
					bool expiringWithinWarningXDays = (!isTransExpired && transaction?.ExpirationDate < DateTime.Now.AddDays(PaymentManagerResource.WarnAboutCreditExpiringInXDaysDouble));

					var expirePrefix = isTransExpired ? "Expired" : "Expires";
					string dateDescription = transaction == null || transaction.ExpirationDate == null ? string.Empty : $"{expirePrefix} on {transaction.ExpirationDate:MMM d, yyyy}";

					var refDesc = !string.IsNullOrWhiteSpace(transaction?.ReferenceID) ? $"Reservation ID: {transaction.ReferenceID}" : string.Empty;
					var icon = PaymentManagerResource.GetIconEnum(transaction?.Description);
					Action action = null;
					// Only numeric reference IDs get a click action. resId is declared inside the
					// loop, so each closure captures its own ID.
					if (long.TryParse(transaction?.ReferenceID, out resId))
					{
						action = () => ShowReservationDetails(resId);
					}

					accountBalanceTransactions.Add(new AccountBalanceTransactionItem()
					{
						Description = transaction?.Description,
						TransactionAmount = shortCurrencyValue,
						CreatedDate = shortDate,
						ReferenceID = refDesc,
						ExpirationDate = dateDescription,
						IsExpiringInXDays = expiringWithinWarningXDays,
						TransactionIcon = icon,
						clickAction = action
					});
				}
			}

			return accountBalanceTransactions;
		}

		#region Common ViewModel methods that could be added in a base class

		/// <summary>
		/// Null actions are ignored. The helpers below all reach the view through this method.
		/// </summary>
		protected virtual void InvokeActionOnUiThread(Action action)
		{
			if (action == null)
				return;

			viewManager?.InvokeActionOnUiThread(action);
		}

		protected virtual void OnError(Exception ex) => InvokeActionOnUiThread(() => { viewManager?.OnError(ex); });

		protected virtual void IsBusy(bool isBusy) => InvokeActionOnUiThread(() => { viewManager?.IsBusy(isBusy); });

		protected virtual void ShowReservationDetails(long resID) => InvokeActionOnUiThread(() => { viewManager?.ShowReservationDetails(resID); });
		#endregion
	}
}
