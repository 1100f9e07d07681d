using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.VIP;
using Moq;
using Xunit;

namespace Tests.CourseAppScreens
{
    /// <summary>
    /// A membership bought with account credit applied: the credit pays first and the card is
    /// charged only the rest.
    /// </summary>
    public class VipCreditPurchaseTests
    {
        [Theory]
        [InlineData(0, 50, 1)]
        [InlineData(20, 30, 2)]
        [InlineData(80, 0, 2)]
        public async Task AppliedCreditLowersTheCardCharge(int credit, int cardAmount, int paymentCount)
        {
            OrderCheckout sent = null;
            var invoices = new Mock<ICyleRaInvoiceService>();
            invoices.Setup(i => i.CreateOrderCheckoutAsync(false, "golfer@example.com", It.IsAny<OrderCheckout>()))
                .Callback<bool, string, OrderCheckout>((g, e, o) => sent = o)
                .ReturnsAsync(new OrderCheckoutConfirmation
                {
                    Results = new List<OrderItemResult> { new ProductOrderItemResult { IsSuccessful = true, PurchaseDetail = new PurchaseDetail() } }
                });
            var buyer = new UserProfile { EmailAddress = "golfer@example.com", FirstName = "Pat", LastName = "Lee", PhoneNumber = "4045550199" };
            var card = new CreditCardPaymentOption { WalletOptionId = 3, ExpirationMonth = "12", ExpirationYear = $"{DateTime.Now.Year + 2}" };

            var result = await new VipPurchaseManager(invoices.Object)
                .PurchaseVipProduct(11, buyer, new ProductInvoice { TotalDue = 50m }, card, null, null, credit);

            Assert.Null(result.Exception);
            Assert.Equal(paymentCount, sent.PaymentInformation.Count);
            Assert.Equal(cardAmount, sent.PaymentInformation.OfType<SavedCreditCardPayment>().Single().Amount);
            Assert.Equal(credit > 0, sent.PaymentInformation.First() is AccountBalancePayment);
        }
    }
}
