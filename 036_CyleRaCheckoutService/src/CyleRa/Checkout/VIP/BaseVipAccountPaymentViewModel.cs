/*
 * Extends the VIP account view model with loading of the signed-in user's wallet and its preferred
 * credit card, and exposes the card's details for display. RefreshPaymentOption runs
 * GetPaymentOption on a background task, raising the busy flag around it and passing any exception
 * to the view manager's OnError. GetPaymentOption reads UserProfile, so the base class's profile
 * load has to finish first or UserProfileNullException is thrown. The card properties are derived
 * from PaymentOption and read as null, or false for expiry, while no card is loaded.
 */
using System;
using System.Threading.Tasks;

using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager.Payment;

namespace CyleRa.Checkout.VIP
{
    public class BaseVipAccountPaymentViewModel : BaseVipAccountViewModel
    {
        /// <summary>
        /// The same object the base class stores as accountViewManager, kept under its payment type
        /// so OnPaymentOptionReceived can be called.
        /// </summary>
        protected readonly IBaseVipAccountPaymentViewManager accountPaymentViewManager;
        protected readonly ICyleRaPaymentService paymentService;

        public CreditCardPaymentOption PaymentOption { get; private set; }
        /// <summary>
        /// The wallet loaded with the payment option.
        /// </summary>
        public Wallet Wallet { get; private set; }
        public string CreditCardType { get => this.PaymentOption?.Type; }
        public string CreditCardLastFour { get => this.PaymentOption?.LastFour; }
        public string CreditCardExpiration
        {
            // Null when no card is loaded; otherwise the month and year are formatted by
            // VipResource.
            get => (this.PaymentOption == null) ? null : VipResource.CreditCardExpirationDateCopy(
                    this.PaymentOption?.ExpirationMonth,
                    this.PaymentOption?.ExpirationYear
                );
        }
        /// <summary>
        /// When no card is loaded, this reads as not expired.
        /// </summary>
        public bool CreditCardIsExpired { get => this.PaymentOption?.IsExpired() ?? false; }

        public BaseVipAccountPaymentViewModel(IBaseVipAccountPaymentViewManager accountPaymentViewManager,
                                              IAuthenticationService authService,
                                              IVipAccountManager accountManager,
                                              ICyleRaPaymentService paymentService)
            : base(accountPaymentViewManager, authService, accountManager)
        {
            this.accountPaymentViewManager = accountPaymentViewManager ?? throw new ArgumentNullException(nameof(accountPaymentViewManager));
            this.paymentService = paymentService ?? throw new ArgumentNullException(nameof(paymentService));
        }

        public void RefreshPaymentOption()
        {
            Task.Run(async () =>
            {
                this.accountViewManager.IsBusy(true);

                try
                {
                    await GetPaymentOption();
                }
                catch (Exception e)
                {
                    this.accountViewManager.OnError(e);
                }

                this.accountViewManager.IsBusy(false);
            });
        }

        protected async Task<CreditCardPaymentOption> GetPaymentOption()
        {
            if (this.UserProfile == null)
                ThrowUserProfileNullException();

            var paymentManager = new AccountPaymentManager(this.paymentService, this.UserProfile.EmailAddress);
            var walletPassFail = await paymentManager.GetWalletAsync(false);

            walletPassFail.ThrowException();

            var wallet = walletPassFail.Data;
            this.Wallet = wallet;
            // A null wallet falls back to id 0 and leaves PaymentOption null, which replaces any
            // card loaded before.
            var paymentOptId = wallet?.GetPreferredPaymentOptionId() ?? 0;

            this.PaymentOption = wallet?.GetCreditCard(paymentOptId);

            // The view manager is told only about a found card; a null result is stored without a
            // callback.
            if (this.PaymentOption != null)
                accountPaymentViewManager.OnPaymentOptionReceived(this.PaymentOption);

            return this.PaymentOption;
        }
    }
}
