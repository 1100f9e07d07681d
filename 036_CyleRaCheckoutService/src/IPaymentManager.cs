/*
 * Payment manager contract that exposes loading flags, the account and guest wallets, and
 * write-only hooks for a loading listener and presenters. Account payment presenters are attached
 * and detached through a set and unset method pair rather than through a property.
 */
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Presenter;

namespace CyleRa.Checkout.Service
{
    public interface IPaymentManager
    {
        bool IsLoading();

        bool IsSavingCreditCard();

        bool IsLoadingGiftCard();

        Wallet Wallet { get; }

        GuestWallet GuestWallet { get; }

        void ClearGuestWallet();

        IPaymentLoadingListener PaymentLoadingListener { set; }

        IGiftCardPaymentPresenter GiftCardPaymentPresenter { set; }

        bool IsMasterPassLoading();

        IMasterPassLoginPresenter MasterPassLoginPresenter { set; }

        void SetAccountPaymentPresenter(IAccountPaymentPresenter presenter);

        void UnsetPaymentPresenter(IAccountPaymentPresenter presenter);
    }
}
