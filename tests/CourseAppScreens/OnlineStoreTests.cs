using System;
using System.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Business.Common;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.OnlineStore.Model;
using CyleRa.Business.OnlineStore.Services.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewManagers.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewModels.GiftCertificate;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.Business.Store;
using CyleRa.Business.Store.Cache;
using CyleRa.Business.Store.Models;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using Moq;
using Tests.SmartPlay;
using Xunit;

namespace Tests.CourseAppScreens
{
    public class OnlineStoreTests
    {
        const string GiftList = @"[{""Id"":5,""Name"":""Gift card"",""FacilityId"":42,""FacilityName"":""Pine Hills"",""CurrencyCode"":""USD""}]";
        const string Invoice = @"{""Id"":900,""FacilityId"":42,""GrandTotal"":{""Value"":50.0,""CurrencyCode"":""USD""}}";
        const string Order = @"{""OrderId"":""A1"",""OrderNumber"":""1001""}";

        static readonly UserData Buyer = new UserData { Email = "golfer@example.com", FirstName = "Pat", LastName = "Lee" };
        static readonly CreditCardPaymentOption Card = new CreditCardPaymentOption
        {
            Name = "Pat Lee", Number = "4111111111111111", ExpirationMonth = "12", ExpirationYear = ((DateTime.Now.Year + 2) % 100).ToString("00"), PostalCode = "85001"
        };

        class Store
        {
            public readonly Backend Http = new Backend();
            public readonly GiftCertificatesStoreService Service;
            public readonly GiftCertificateCheckoutManager Manager;
            public readonly Mock<IGiftCertificateCheckoutViewManager> Checkout = new Mock<IGiftCertificateCheckoutViewManager>();

            public Store()
            {
                ScreensConfig.Ensure();
                Http.Answer("POST", "/applications/7/gift-certificates", GiftList);
                Http.Answer("POST", "/internal/vendors/G1/invoice", Invoice);
                Http.Answer("POST", "/internal/vendors/G1/purchase", Order);
                Service = new GiftCertificatesStoreService(ScreensConfig.Api<IGiftCertificatesApiRefit>(Http), ScreensConfig.Api<IMobileCyleRaApi>(Http),
                    new GiftCertificatesCache(new InMemoryBlobCache()));
                Manager = new GiftCertificateCheckoutManager(Mock.Of<IPaymentManager>(), Service);
                Manager.SetCheckoutPresenter(Checkout.Object);
            }

            public async Task<GiftCertificateInfoViewModel> OpenFirstAsync()
            {
                var list = new Mock<IGiftCertificatesViewManager>();
                list.Setup(v => v.ExecuteActionOnUiThread(It.IsAny<Action>())).Callback<Action>(a => a());
                var screen = new GiftCertificatesViewModel(list.Object, Service, Manager);
                await screen.InitializeAsync(new[] { 42 });
                var item = screen.GiftCertificates.Single();
                item.OpenDetailsCommand.Execute(null);
                list.Verify(v => v.OpenDetails(item));
                return item;
            }
        }

        [Fact]
        public async Task GiftCertificate_ListedThenBought_ReachesTheConfirmationWithTheOrder()
        {
            var store = new Store();
            var item = await store.OpenFirstAsync();
            Assert.Equal("Pine Hills", item.CourseName);

            await store.Manager.QueryCheckoutInvoice(Buyer, 42, new GiftCertificateData { Id = 5, Amount = 50m, ToName = "Sam" });
            store.Checkout.Verify(v => v.OnProductInvoiceReceived(It.Is<ProductInvoice>(i => i.Id == 900)));

            var confirmed = new TaskCompletionSource<bool>();
            store.Checkout.Setup(v => v.ContinueToConfirmation()).Callback(() => confirmed.TrySetResult(true));
            store.Manager.PurchaseAsync(Buyer, Card, isAgreeToTerms: true);
            Assert.Same(confirmed.Task, await Task.WhenAny(confirmed.Task, Task.Delay(10000)));

            Assert.Equal("1001", store.Manager.CheckoutData.ProductOrder.OrderNumber);
            Assert.Contains("\"InvoiceId\":900", store.Http.Body("POST", "/internal/vendors/G1/purchase"));
            Assert.Contains("Sam", store.Http.Body("POST", "/internal/vendors/G1/invoice"));
        }
    }
}
