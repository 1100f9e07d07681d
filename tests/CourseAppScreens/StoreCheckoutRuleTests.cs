using System;
using System.Threading.Tasks;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.OnlineStore.Model;
using CyleRa.Business.OnlineStore.Services.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewManagers.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewModels.GiftCertificate;
using CyleRa.Business.Store;
using CyleRa.Business.Store.Models;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Presenter;
using Moq;
using Xunit;

namespace Tests.CourseAppScreens
{
    /// <summary>
    /// The gift certificate checkout's purchase guards, which report a precondition to the screen
    /// and charge nothing.
    /// </summary>
    public class StoreCheckoutRuleTests
    {
        static readonly UserData Buyer = new UserData { Email = "golfer@example.com", FirstName = "Pat", LastName = "Lee" };

        static async Task<(CheckoutPrecondition, Mock<IGiftCertificatesStoreService>)> PurchaseAsync(CreditCardPaymentOption card, bool agreeToTerms)
        {
            var store = new Mock<IGiftCertificatesStoreService>();
            store.Setup(s => s.GetGiftCertificateInvoiceAsync(It.IsAny<UserData>(), 42, It.IsAny<GiftCertificateData>()))
                .ReturnsAsync(new ProductInvoice { Id = 900, FacilityId = 42 });
            var screen = new Mock<IGiftCertificateCheckoutViewManager>();
            var failed = new TaskCompletionSource<CheckoutPrecondition>();
            screen.Setup(v => v.OnCheckoutPreconditionFail(It.IsAny<CheckoutPrecondition>())).Callback<CheckoutPrecondition>(p => failed.TrySetResult(p));

            var manager = new GiftCertificateCheckoutManager(Mock.Of<IPaymentManager>(), store.Object);
            manager.SetCheckoutPresenter(screen.Object);
            manager.StartNewPurchaseFlow(new ProductCheckoutData(new GiftCertificateInfoViewModel { FacilityId = 42 }));
            await manager.QueryCheckoutInvoice(Buyer, 42, new GiftCertificateData { Id = 5, Amount = 50m });
            screen.Verify(v => v.OnProductInvoiceReceived(It.Is<ProductInvoice>(i => i.Id == 900)));

            manager.PurchaseAsync(Buyer, card, agreeToTerms);
            return (await failed.Task.WaitAsync(TimeSpan.FromSeconds(10)), store);
        }

        static CreditCardPaymentOption Card(int expirationYear) => new CreditCardPaymentOption
        {
            Name = "Pat Lee", Number = "4111111111111111", ExpirationMonth = "12", ExpirationYear = (expirationYear % 100).ToString("00"), PostalCode = "85001"
        };

        // Terms not accepted, or a card expired last year.
        [Theory]
        [InlineData(false, 2, CheckoutPrecondition.MissingTeeTimePolicyAgreement)]
        [InlineData(true, -1, CheckoutPrecondition.ExpiredPaymentMethod)]
        public async Task GiftCertificate_ThatCannotBeBought_ReportsWhyAndChargesNothing(bool agreeToTerms, int yearsToExpiry, CheckoutPrecondition expected)
        {
            var (precondition, store) = await PurchaseAsync(Card(DateTime.Now.Year + yearsToExpiry), agreeToTerms);

            Assert.Equal(expected, precondition);
            store.Verify(s => s.PurchaseGiftCertificateAsync(It.IsAny<UserData>(), It.IsAny<ProductInvoice>(), It.IsAny<PaymentMethod>()), Times.Never);
        }
    }
}
