/*
 * Shared base for payment managers. Subclasses supply the wallet operations, and the public
 * wrappers run them on the thread pool and report each PassFail result to PaymentActionListener.
 * Gift-card lookup and adding set busy flags whose setters raise OnLoadingChangeEvent, and
 * IsLoadingGiftCard combines the two flags. The wrapper calls return at once, and listeners
 * receive the results off the calling thread.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;

namespace CyleRa.Checkout.Service.Manager.Payment
{
    public abstract class BasePaymentManager
    {
        protected readonly ICyleRaPaymentService _paymentService;

        /// <summary>
        /// Only subclasses can assign the wallet, and the base never does, so it stays null unless
        /// a subclass sets it.
        /// </summary>
        public virtual Wallet Wallet { get; protected set; }

        /// <summary>
        /// Null here; GuestPaymentManager overrides this with its own wallet.
        /// </summary>
        public virtual GuestWallet GuestWallet => null;

        /// <summary>
        /// Get-only and initialized to false, so it stays false unless a subclass overrides it.
        /// </summary>
        public virtual bool IsLoadingAccountPayment { get; } = false;

        public virtual bool IsSavingPaymentOption { get; protected set; } = false;

        public virtual bool IsLoadingGiftCard => IsQueryingGiftCard || IsAddingGiftCard;

        /// <summary>
        /// The base runs no query and ignores force. It raises the wallet-updated event
        /// synchronously and returns a completed task.
        /// </summary>
        public virtual Task QueryWalletAsync(bool force)
        {
            TriggerWalletUpdatedEvent();
            return Task.FromResult(0);
        }

        public IBasePaymentListener PaymentActionListener { get; set; }

        /// <summary>
        /// These are public delegate fields rather than events, so any holder can replace or clear
        /// every handler by assignment. Both are raised with a null sender and null args.
        /// </summary>
        public EventHandler OnLoadingChangeEvent;

        public EventHandler OnWalletUpdateEvent;

        protected void TriggerOnLoadingChange()
        {
            OnLoadingChangeEvent?.Invoke(null, null);
        }

        protected void TriggerWalletUpdatedEvent()
        {
            OnWalletUpdateEvent?.Invoke(null, null);
        }

        protected BasePaymentManager(ICyleRaPaymentService paymentService)
        {
            _paymentService = paymentService;
        }

        private bool _isQueryingGiftCard = false;

        private bool _isAddingGiftCard = false;

        /// <summary>
        /// Each assignment raises the loading-change event, even when the value does not change.
        /// </summary>
        protected bool IsQueryingGiftCard
        {
            get => _isQueryingGiftCard;
            set
            {
                _isQueryingGiftCard = value;
                TriggerOnLoadingChange();
            }
        }

        protected bool IsAddingGiftCard
        {
            get => _isAddingGiftCard;

            set
            {
                _isAddingGiftCard = value;
                TriggerOnLoadingChange();
            }
        }

        protected abstract Task<PassFail<CreditCardPaymentOption>> SaveCreditCardAsync(CreditCardPaymentOption creditCard);

        /// <summary>
        /// Fire-and-forget: this returns before the save runs. The listener is read after the save
        /// finishes, so the outcome is delivered only if a listener is set at that moment.
        /// </summary>
        public virtual void SaveCreditCard(CreditCardPaymentOption creditCard)
        {
            Task.Run(async () =>
            {
                var passFail = await SaveCreditCardAsync(creditCard);

                PaymentActionListener?.OnSaveCreditCard(passFail);
            });
        }

        protected abstract Task<PassFail<bool>> RemovePaymentOptionAsync(PaymentOptionBase paymentOption, bool isDefault);

        /// <summary>
        /// Passes the card's own IsDefault flag along, so the subclass knows whether the default
        /// option is being removed.
        /// </summary>
        public virtual void RemovePaymentOption(CreditCardPaymentOption creditCard)
        {
            Task.Run(
                async () =>
                    {
                        var passFail = await this.RemovePaymentOptionAsync(creditCard, creditCard.IsDefault);
                        PaymentActionListener?.OnRemovePaymentOption(passFail);
                    });
        }

        protected abstract Task<PassFail<bool>> SetPrimaryCreditCardAsync(CreditCardPaymentOption creditCard);

        public virtual void SetPrimaryCreditCard(CreditCardPaymentOption creditCard)
        {
            Task.Run(
                async () =>
                    {
                        var passFail = await this.SetPrimaryCreditCardAsync(creditCard);
                        PaymentActionListener?.OnSetPrimaryCreditCard(passFail);
                    });
        }

        /// <summary>
        /// Service errors are caught into the returned PassFail instead of being thrown, and the
        /// querying flag is cleared afterward either way.
        /// </summary>
        protected async Task<PassFail<GiftCard>> GetGiftCardAsync(
            string giftCardNumber,
            string currencyCode = null)
        {
            // A null, empty or blank code such as "  " is replaced with the resource's default
            // currency code before the lookup.
            if (string.IsNullOrWhiteSpace(currencyCode))
            {
                currencyCode = TeeTimeCheckoutFlowResource.DefaultCurrencyCode;
            }

            var passFail = new PassFail<GiftCard>();

            // Set before the call, so IsLoadingGiftCard reads true and the loading-change event
            // fires while the lookup runs.
            IsQueryingGiftCard = true;

            try
            {
                passFail.Data = await _paymentService.GetGiftCardAsync(
                                    giftCardNumber,
                                    currencyCode);
            }
            catch (Exception e)
            {
                passFail.Exception = e;
            }

            // Reached after both success and a caught failure, so a service error does not leave
            // the flag set to true.
            IsQueryingGiftCard = false;

            return passFail;
        }
        
        public virtual void AddGiftCard(string number)
        {
            Task.Run(
                async () =>
                    {
                        var passFail = await this.AddGiftCardAsync(number);
                        PaymentActionListener?.OnAddGiftCard(passFail);
                    });
        }

        /// <summary>
        /// Subclasses do the actual add and may throw; AddGiftCardAsync turns a throw into a failed
        /// PassFail.
        /// </summary>
        protected abstract Task<GiftCard> AddGiftCardSimpleAsync(string number);

        /// <summary>
        /// Follows the same pattern as the lookup: the adding flag brackets the call, and any
        /// exception is captured rather than rethrown. In GuestPaymentManager the add itself runs a
        /// lookup. The loading-change event therefore fires four times (adding on, querying on,
        /// querying off, adding off), and IsLoadingGiftCard stays true throughout.
        /// </summary>
        protected virtual async Task<PassFail<GiftCard>> AddGiftCardAsync(string number)
        {
            var passFail = new PassFail<GiftCard>();

            IsAddingGiftCard = true;

            try
            {
                passFail.Data = await AddGiftCardSimpleAsync(number);
            }
            catch (Exception e)
            {
                passFail.Exception = e;
            }

            IsAddingGiftCard = false;

            return passFail;
        }
    }
}
