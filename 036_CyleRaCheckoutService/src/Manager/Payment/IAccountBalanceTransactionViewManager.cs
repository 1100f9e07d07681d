/*
 * Callbacks a view provides to account balance code: UI-thread dispatch, errors, results, busy
 * state and opening a reservation.
 */
using System;
using CyleRa.Checkout.Service.Manager.Payment.AccountBalance.model;

namespace CyleRa.Checkout.Service.Manager.Payment
{
    public interface IAccountBalanceTransactionViewManager
    {

        void InvokeActionOnUiThread(Action action);
        void OnError(Exception ex);
        void LoadAccountBalanceResults(AccountBalanceResult accountBalanceResult);
        void IsBusy(bool isBusy);
        void ShowReservationDetails(long referenceID);
    }
}
