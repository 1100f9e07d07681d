/*
 * Payment manager for guest checkout that keeps everything in a local GuestWallet: one credit card
 * slot plus a list of gift cards. Saving, removing and making a card primary complete
 * synchronously and report success without calling the payment service. Only adding a gift card
 * reaches the service, through the base lookup.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;

namespace CyleRa.Checkout.Service.Manager.Payment
{
    public class GuestPaymentManager : BasePaymentManager
    {
        public override GuestWallet GuestWallet => _guestWallet;

        private GuestWallet _guestWallet = new GuestWallet();

        public GuestPaymentManager(ICyleRaPaymentService paymentService) : base(paymentService)
        {
        }

        /// <summary>
        /// Swaps in a new wallet instead of clearing the old one, so references already taken from
        /// GuestWallet keep the old data.
        /// </summary>
        public void ResetWallet()
        {
            _guestWallet = new GuestWallet();
        }

        private Task<PassFail<bool>> MakeBoolPassFailResult(bool b = true)
        {
            return Task.FromResult(new PassFail<bool>() { Data = b });
        }
        
        protected override Task<PassFail<CreditCardPaymentOption>> SaveCreditCardAsync(CreditCardPaymentOption creditCard)
        {
            GuestWallet.CreditCard = creditCard;
            return Task.FromResult(new PassFail<CreditCardPaymentOption>(){ Data = creditCard});
        }

        /// <summary>
        /// Clears the slot only when the given option equals the stored card; otherwise nothing
        /// changes, and success is still reported.
        /// </summary>
        protected override Task<PassFail<bool>> RemovePaymentOptionAsync(PaymentOptionBase paymentOption, bool isDefault)
        {
            var creditCard = paymentOption as CreditCardPaymentOption;
            
            if (GuestWallet.CreditCard == creditCard)
            {
                GuestWallet.CreditCard = null;
            }
            
            return MakeBoolPassFailResult(true);
        }

        /// <summary>
        /// The guest wallet has a single card slot, so there is nothing to change; success is
        /// reported.
        /// </summary>
        protected override Task<PassFail<bool>> SetPrimaryCreditCardAsync(CreditCardPaymentOption creditCard)
        {
            return MakeBoolPassFailResult(true);
        }

        /// <summary>
        /// No currency is passed, so the lookup uses the default currency code. A failed lookup is
        /// raised for the base to capture. The card is then appended without checking whether it is
        /// already in the list.
        /// </summary>
        protected override async Task<GiftCard> AddGiftCardSimpleAsync(string number)
        {
            var giftCardPassFail = await GetGiftCardAsync (number);
            giftCardPassFail.ThrowException();

            var giftCardLookup = giftCardPassFail.Data;
            
            GuestWallet.GiftCards.Add(giftCardLookup);

            return giftCardLookup;
        }
    }
}
