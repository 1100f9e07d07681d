using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Akavache;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.OnlineStore.Cache;
using CyleRa.Business.OnlineStore.Model;
using CyleRa.Business.OnlineStore.Services.Membership;
using CyleRa.Business.OnlineStore.ViewManagers.Membership;
using CyleRa.Business.OnlineStore.ViewModels.Membership;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Checkout;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Details;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.Business.Store;
using CyleRa.Business.Store.Cache;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Presenter;
using Moq;
using Tests.SmartPlay;
using Xunit;

namespace Tests.CourseAppScreens
{
    public class MembershipCheckoutTests
    {
        const string Invoice = @"{""Id"":901,""FacilityId"":42,""GrandTotal"":{""Value"":120.0,""CurrencyCode"":""USD""}}";
        const string Order = @"{""OrderId"":""M1"",""OrderNumber"":""2001""}";

        [Fact]
        public async Task Membership_PlanIsInvoicedForTheSignedInGolferAndBoughtWithTheWalletCard()
        {
            ScreensConfig.Ensure();
            var http = new Backend();
            http.Answer("POST", "/internal/vendors/G1/invoice", Invoice);
            http.Answer("POST", "/internal/vendors/G1/purchase", Order);
            var auth = new Mock<IAuthenticationService>();
            auth.Setup(a => a.IsAuthenticated()).ReturnsAsync(true);
            auth.Setup(a => a.GetUserProfileAsync(It.IsAny<bool>())).ReturnsAsync(new UserProfile { EmailAddress = "golfer@example.com", FirstName = "Pat", LastName = "Lee", PhoneNumber = "4045550199" });
            var card = new CreditCardPaymentOption { WalletOptionId = 3, Name = "Pat Lee", ExpirationMonth = "12", ExpirationYear = $"{DateTime.Now.Year + 2}", IsDefault = true };
            var payments = new Mock<ICyleRaPaymentService>();
            payments.Setup(p => p.GetWalletAsync("golfer@example.com")).ReturnsAsync(new Wallet { CreditCards = new List<CreditCardPaymentOption> { card } });

            var store = new MembershipsStoreService(auth.Object, ScreensConfig.Api<IMembershipsApiRefit>(http), ScreensConfig.Api<IMobileCyleRaApi>(http),
                new MembershipsCache(new InMemoryBlobCache()), new UserMembershipsCache(new InMemoryBlobCache()));
            var manager = new MembershipCheckoutManager(Mock.Of<IAccountManager>(), Mock.Of<IPaymentManager>(), Mock.Of<ICyleRaFacilityService>(), store);
            manager.StartNewPurchaseFlow(new ProductCheckoutData(new MembershipInfoViewModel { Id = 4, FacilityId = 42, MembershipName = "Full Golf", SelectedPlan = new PaymentPlanViewModel { Id = 8, Name = "Monthly" } }));

            var view = new Mock<IMembershipCheckoutViewManager>();
            var invoiced = new TaskCompletionSource<bool>();
            var confirmed = new TaskCompletionSource<bool>();
            view.Setup(v => v.OnProductInvoiceReceived(It.IsAny<ProductInvoice>())).Callback(() => invoiced.TrySetResult(true));
            view.Setup(v => v.ContinueToConfirmation()).Callback(() => confirmed.TrySetResult(true));
            view.Setup(v => v.OnException(It.IsAny<Exception>())).Callback<Exception>(e => confirmed.TrySetException(e));
            view.Setup(v => v.OnCheckoutPreconditionFail(It.IsAny<CheckoutPrecondition>())).Callback<CheckoutPrecondition>(p => confirmed.TrySetException(new Exception(p.ToString())));
            var screen = new MembershipCheckoutViewModel(view.Object, auth.Object, Mock.Of<IAccountManager>(), Mock.Of<IPaymentManager>(),
                Mock.Of<ICyleRaFacilityService>(), payments.Object, store, manager);

            screen.Initialize();
            await invoiced.Task.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Same(card, screen.PaymentOption);
            Assert.Equal("Monthly", screen.SelectedPlanName);
            Assert.Contains("\"Id\":\"8\"", http.Body("POST", "/internal/vendors/G1/invoice"));

            // The invoice query clears its busy state just after handing the invoice on.
            while (manager.IsLoading()) await Task.Delay(20);
            screen.CompletePurchase(isTermsAccepted: true);
            await confirmed.Task.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.Equal("2001", manager.CheckoutData.ProductOrder.OrderNumber);
            Assert.Contains("\"InvoiceId\":901", http.Body("POST", "/internal/vendors/G1/purchase"));
        }
    }
}
