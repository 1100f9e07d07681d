/*
 * Decides which payment methods a payment manager screen shows, then hands the screen the wallets
 * and the facility currency code. SetProperties filters the order's channel payment types by the
 * current channel id and the invoice currency, and flattens them into plain payment types. If
 * there is no order data, it falls back to gift card and account credit. Each listed type sets its
 * own visibility flag, and flags for types not in the list are left untouched.
 */
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service.Model;
using Cylera.Mobile.Services.Common.Providers;
using Cylera.Mobile.Services.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

using ChannelPaymentType = CyleRa.Checkout.Model.Invoice.ChannelPaymentType;

namespace CyleRa.Checkout.Service.Views
{
    public static class PaymentManagerScreenUtil
    {
        public static void SetProperties(IPaymentManagerScreen screen, TeeTimeCheckoutData checkoutData, IPaymentManager paymentManager, bool isVipPayment)
        {
            // Detail mode hides gift card and account credit. It applies whenever checkout data
            // exists or the payment is for VIP, so the wallet-based options show only without
            // checkout data.
            bool showDetailInformation = checkoutData != null || isVipPayment;

            var currencyCode = checkoutData?.GetDisplayInvoice()?.CurrencyCode;
            var channelId = GetChannelId();

            var paymentTypes = checkoutData?.FinalCheckoutState?.OrderInv?.PaymentType?
               .Where(x => IsValidPaymentType(x, currencyCode, channelId))
               .SelectMany(x => x.PaymentTypes)
               .Select(x => x.PaymentType);

            // This is null only when a link in the checkout chain is null. If the filter matches
            // nothing, the result is an empty sequence, so no flags are set and the fallback is
            // not used.
            if (paymentTypes == null)
            {
                paymentTypes = new List<PaymentType>
                {
                    PaymentType.GiftCard,
                    PaymentType.AccountCredit
                };
            }

            var wallet = paymentManager.Wallet;
            var hasWallet = wallet != null;

            foreach (var ptype in paymentTypes)
            {
                switch (ptype)
                {
                    case PaymentType.GiftCard:
                        screen.IsGiftCardVisible = !showDetailInformation && hasWallet;
                        break;
                    case PaymentType.MasterPass:
                        screen.IsMasterPassVisible = checkoutData != null && checkoutData.Payment.IsMasterPassEnabled && !checkoutData.IsPurchasingVip;
                        break;
                    case PaymentType.AccountCredit:
                        bool isAccountCreditVisible = !showDetailInformation && hasWallet && wallet.HasAccountCredit();
                        screen.IsAccountCreditVisible = isAccountCreditVisible;
                        break;
                    case PaymentType.ApplePay:
                        /* iOS only */
                        if (screen is IPaymentManageriOSScreen iosScreen)
                        {
                            // Apple Pay also needs the display invoice to be a hot deal. A missing
                            // invoice counts as not a hot deal.
                            iosScreen.IsApplePayVisible = checkoutData != null && checkoutData.Payment.IsApplePayEnabled && !checkoutData.IsPurchasingVip && (checkoutData?.GetDisplayInvoice()?.IsHotDeal ?? false);
                        }
                        break;
                }
            }

            screen.Wallet = paymentManager.Wallet;
            screen.GuestWallet = paymentManager.GuestWallet;
            screen.FacilityCurrencyCode = currencyCode;
        }

        /// <summary>
        /// Reads the channel id from the service locator. A missing provider, a non-numeric value
        /// or any exception returns 0, so then only entries whose channel id is 0 pass the filter.
        /// </summary>
        private static long GetChannelId()
        {
            try
            {
                var channelIdProvider = ServiceLocator.Get<IChannelIdProvider>();
                var channelId = channelIdProvider?.ChannelId;
                channelId = channelId?.Trim();

                if (long.TryParse(channelId, out var channelIdValue))
                {
                    return channelIdValue;
                }
            }
            catch (Exception)
            {
                /* Do nothing */
            }

            return 0;
        }

        /// <summary>
        /// An entry passes only when its channel id equals the current one and the invoice currency
        /// code converts to the entry's currency. A failed conversion or any exception rejects it.
        /// </summary>
        private static bool IsValidPaymentType(ChannelPaymentType ptype, string currencyCode, long channelId)
        {
            try
            {
                return ptype.ChannelId == channelId && CurrencyCodeConverter.TryParse(currencyCode, out var currancyCodeValue) && currancyCodeValue == ptype.CurrencyCode;
            }
            catch (Exception)
            {
                /* Do nothing */
                return false;
            }
        }
    }
}
