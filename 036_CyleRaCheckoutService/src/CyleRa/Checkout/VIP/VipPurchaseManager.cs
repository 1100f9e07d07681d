/*
 * Turns one VIP product price into a submitted order. It checks preconditions first and throws
 * CheckoutPreconditionException before any service call. It then builds guest info, payments and a
 * single order item into an OrderCheckout and submits it through the invoice service. Failures
 * from the service call or its result are captured in the returned PassFail instead of being
 * thrown, so callers must handle both thrown preconditions and PassFail.Exception. The card
 * normally pays the whole TotalDue, and applied account credit adds an account-balance payment and
 * lowers the card amount.
 */
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Authentication.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Checkout.VIP
{
    public class VipPurchaseManager
    {
        private readonly ICyleRaInvoiceService invoiceService;

        public VipPurchaseManager(ICyleRaInvoiceService invoiceService)
        {
            this.invoiceService = invoiceService ?? throw new ArgumentNullException(nameof(invoiceService));
        }

        /// <summary>
        /// Checks run in a fixed order: price id, profile, card, expiry, invoice. A call missing
        /// both card and invoice therefore reports MissingPaymentMethod.
        /// </summary>
        public async Task<PassFail<PurchaseDetail>> PurchaseVipProduct(int productPriceId, UserProfile userProfile, ProductInvoice productInvoice, CreditCardPaymentOption creditCard, IList<string> promoCodes, ProductSubscription productSubscription, decimal accountCredit = 0)
        {
            if (productPriceId == 0)
            {
                throw new CheckoutPreconditionException(CheckoutPrecondition.MissingVipInformation);
            }

            if (userProfile == null)
            {
                throw new CheckoutPreconditionException(CheckoutPrecondition.MissingVipInformation);
            }

            if (creditCard == null)
            {
                throw new CheckoutPreconditionException(CheckoutPrecondition.MissingPaymentMethod);
            }

            if (creditCard.IsExpired())
            {
                throw new CheckoutPreconditionException(CheckoutPrecondition.ExpiredPaymentMethod);
            }

            if (productInvoice == null)
            {
                throw new CheckoutPreconditionException(CheckoutPrecondition.MissingVipInformation);
            }

            // Both helpers run outside PurchaseOrderAsync's try block, so a blank profile field or
            // an unparsable expiry propagates to the caller instead of landing in PassFail.
            GuestInfo guestInfo = GetVipGuestInfo(userProfile);
            var cardPayment = GetVipPaymentInfo(creditCard, productInvoice);
            IList<PaymentInfo> payments = new List<PaymentInfo>
            {
                cardPayment
            };
            // Applied account credit pays its share first and the card is charged the rest.
            if (accountCredit > decimal.Zero)
            {
                // Example: TotalDue 50 with credit 20 charges the card 30, and credit 60 charges
                // it 0 through Math.Max. The cast holds because GetVipPaymentInfo builds a
                // CreditCardPaymentInfo subtype in both branches.
                payments.Insert(0, new AccountBalancePayment());
                ((CreditCardPaymentInfo)cardPayment).Amount = Math.Max(decimal.Zero, productInvoice.TotalDue - accountCredit);
            }

            var itemDetails = new List<IItemDetail>();

            // A null subscription or null id makes the lifted comparison false, so the order is
            // placed as a new product purchase rather than an upgrade.
            if(productSubscription?.CustomerSubscriptionId > 0)
            {
                ProductSubscriptionUpgradeOrderItemDetail product = new ProductSubscriptionUpgradeOrderItemDetail
                {
                    ProductPriceId = productPriceId,
                    CustomerSubscriptionId = productSubscription?.CustomerSubscriptionId,
                    ReferralToken = TeeTimeCheckoutFlowResource.JoinLanreDorReferralCode
                };
                itemDetails.Add(product);
            }
            else
            {
                ProductOrderItemDetail product = new ProductOrderItemDetail
                {
                    ProductPriceId = productPriceId,
                    ReferralToken = TeeTimeCheckoutFlowResource.JoinLanreDorReferralCode
                };

                itemDetails.Add(product);
            }

            OrderCheckout orderCheckout = new OrderCheckout
            {
                GuestInfo = guestInfo,
                Details = itemDetails,
                PaymentInformation = payments,
                PromotionalCodes = promoCodes
            };

            // The email sent with the order is the profile email validated in GetVipGuestInfo.
            return await PurchaseOrderAsync(guestInfo.EmailAddress, orderCheckout);
        }

        private GuestInfo GetVipGuestInfo(UserProfile userProfile)
        {
            string email = userProfile.EmailAddress;
            string firstName = userProfile.FirstName;
            string lastName = userProfile.LastName;
            string phoneNumber = userProfile.PhoneNumber;

            // All four profile fields must be non-blank, or the purchase stops with
            // AuthenticationInconsistency.
            if (string.IsNullOrWhiteSpace(email) || string.IsNullOrWhiteSpace(firstName) || string.IsNullOrWhiteSpace(lastName) ||
            string.IsNullOrWhiteSpace(phoneNumber))
            {
                throw new CheckoutPreconditionException(CheckoutPrecondition.AuthenticationInconsistency);
            }

            return new GuestInfo
            {
                EmailAddress = email,
                FirstName = firstName,
                LastName = lastName,
                PhoneNumber = phoneNumber,
            };
        }

        private PaymentInfo GetVipPaymentInfo(CreditCardPaymentOption creditCard, ProductInvoice productInvoice)
        {
            CreditCardPaymentInfo paymentInformation;
            // WalletOptionId 0 sends the full card details. Any other value refers to a saved
            // wallet option by its id alone. ExpirationMonth and ExpirationYear go through
            // int.Parse and throw FormatException if they are not numeric.
            if (creditCard.WalletOptionId == 0)
            {
                var newCreditCard = new CreditCardPayment()
                {
                    BillingName = creditCard.Name,
                    CreditCardNumber = creditCard.Number,
                    ExpirationMonth = int.Parse(creditCard.ExpirationMonth),
                    ExpirationYear = int.Parse(creditCard.ExpirationYear),
                    BillingAddress = new Address()
                    {
                        Line1 = creditCard.Address,
                        Country = creditCard.CountryCode,
                        PostalCode = creditCard.PostalCode
                    }

                };
                paymentInformation = newCreditCard;
            }
            else
            {
                paymentInformation = new SavedCreditCardPayment()
                {
                    PaymentOptionId = creditCard.WalletOptionId
                };
            }
            // Both payment kinds charge the invoice's TotalDue; applied account credit lowers it
            // afterwards.
            paymentInformation.Amount = productInvoice.TotalDue;

            return paymentInformation;
        }

        private async Task<PassFail<PurchaseDetail>> PurchaseOrderAsync(string emailAddress, OrderCheckout orderCheckout)
        {
            PassFail<PurchaseDetail> passFail = new PassFail<PurchaseDetail>();

            try
            {
                OrderCheckoutConfirmation orderConfirmation = await invoiceService.CreateOrderCheckoutAsync(false, emailAddress, orderCheckout);
                PurchaseDetail productDetail = null;
                IList<OrderItemResult> results = orderConfirmation?.Results ?? new List<OrderItemResult>();
                // A null confirmation or result list counts as empty. Unsuccessful results and
                // other result types are skipped, and if several successful product results
                // arrive, the last one wins.
                foreach (OrderItemResult result in results)
                {
                    if (result.IsSuccessful)
                    {
                        if (result is ProductOrderItemResult)
                        {
                            productDetail = (result as ProductOrderItemResult).PurchaseDetail;
                        }
                    }
                }

                if (productDetail != null)
                {
                    passFail.Data = productDetail;
                }
                else
                {
                    // No successful product result becomes a generic exception, caught just below,
                    // so PassFail holds the exception and no Data.
                    throw new Exception();
                }
            }
            catch (Exception exception)
            {
                // Every exception from the service call ends up here; PassFail.Exception being set
                // is the only failure signal for this stage.
                passFail.Exception = exception;
            }

            return passFail;
        }
    }
}
