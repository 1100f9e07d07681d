/*
 * Contract between a payment screen and its handler. The screen raises events such as GetWallet,
 * SaveCreditCard or SetPrimaryCreditCard, and the handler reports back through the matching result
 * or exception method. Card events carry CreditCardPaymentOptionEventArgs. UpdateLoadingUi and
 * UpdateUi refresh the screen around these calls.
 */
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;
using System;

namespace CyleRa.Checkout.Service.Presenter
{
    public interface IAccountPaymentPresenter
    {
        void UpdateLoadingUi();
        void UpdateUi();

        event EventHandler GetWallet;

        // Get Wallet Entries

        event EventHandler QueryUpdateAccount;
        void OnQueryAccountUpdated();

        event EventHandler<CreditCardPaymentOptionEventArgs> SaveCreditCard;
        void OnSaveCreditCardResult(CreditCardPaymentOption result);
        void OnSaveCreditCardException(Exception exception);

        event EventHandler<CreditCardPaymentOptionEventArgs> RemovePaymentOption;
        void OnRemovePaymentOptionResult(bool result);
        void OnRemovePaymentOptionException(Exception exception);

        event EventHandler<CreditCardPaymentOptionEventArgs> SetPrimaryCreditCard;
        void OnSetPrimaryCreditCardResult(bool result);
        void OnSetPrimaryCreditCardException(Exception exception);
    }
}
