using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Utils;
using Cylera.Smart.Play.Services.Carts;
using Cylera.Smart.Play.ViewModels.Checkout;
using Cylera.Smart.Play.ViewModels.Checkout.Data;
using Cylera.Smart.Play.ViewModels.Utils;
using CyleRa.SmartPlay.WebApi.Contracts;
using Moq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.SmartPlay
{
    [Collection("CompeteLocator")]
    public class SmartPlayJobTests
    {
        [Fact]
        public async Task CartKeepsMenuProductsAcrossReloads()
        {
            var host = new SmartPlayHost();
            var menus = await host.Menu.LoadMenuListAsync();
            Assert.Equal("Food", menus.Single().ProductGroups.Single().Name);

            await host.Cart.LoadCartAsync("42");
            host.Cart.AddProduct("v1");
            Assert.Equal(2, host.Cart.AddProduct("v1"));
            host.Cart.AddProduct("gone");
            Assert.Equal(3, host.Cart.CartCount);

            host.Cart.VerifyProductsOnMenu();
            Assert.Equal(2, host.Cart.CartCount);
            Assert.False(host.Cart.ProductExistsOnCart("gone"));

            var reopened = new SmartPlayCartService(host.Menu);
            await reopened.LoadCartAsync("42");
            Assert.Equal(2, reopened.ProductQuantityOnCart("v1"));
            Assert.Equal(1, reopened.RemoveProduct("v1"));
        }

        [Fact]
        public async Task InvoiceThenPurchaseSendsOrderToDeviceApiWithDelivery()
        {
            var host = new SmartPlayHost();
            host.General.Setup(g => g.GetSettingEnabled(SmartPlaySetting.UpdateDeliveryOptionsForOrder)).Returns(true);
            host.Http.Answer("POST", "/internal/vendors/V1/invoice",
                @"{""Id"":""9001"",""OrderNumber"":""A-17"",""Items"":[{""Id"":""i1"",""VariantId"":""v1""},{""Id"":""i2"",""VariantId"":""v1""}],""GrandTotal"":{""Value"":5.40,""CurrencyCode"":""USD""}}");
            host.Http.Answer("POST", "/internal/vendors/V1/purchase", @"{""OrderId"":""9001"",""OrderNumber"":""A-17""}");
            host.Http.Answer("POST", "/api/v1/devices/device-1/orders", @"{""IsSuccessful"":true}");
            host.Http.Answer("POST", "/api/v1/orders/9001/deliveryOptions", @"{""IsSuccessful"":true,""Result"":{""Id"":9001}}");
            await host.Menu.LoadMenuListAsync();
            await host.Cart.LoadCartAsync("42");
            host.Cart.AddProduct("v1");
            host.Cart.AddProduct("v1");

            var invoice = SmartPlayHost.Next<CreatesInvoiceResponse>(h => host.Orders.CreateInvoiceResponse += h, h => host.Orders.Error += h);
            host.Orders.CreateInvoice(CancellationToken.None);
            var created = await invoice;
            Assert.Equal("9001", created.Id);
            Assert.Equal("9001", host.Cart.Cart.InvoiceId);
            var invoiceRequest = JObject.Parse(host.Http.Body("POST", "/internal/vendors/V1/invoice"));
            Assert.Equal(new[] { "v1", "v1" }, invoiceRequest["Items"].Select(i => (string)i["Id"]));
            Assert.Equal("FB", (string)invoiceRequest["TrackingCode"]);

            var purchased = SmartPlayHost.Next<OrderDetailsResponse>(h => host.Orders.PurchaseOrderResponse += h, h => host.Orders.Error += h);
            host.Orders.EndPurchaseOrder(new Payment { PaymentDetail = new SmartPlayPaymentDetail { WalletOptionId = 3 } }, "5550100",
                new DeliveryOptions { DeliveryMethod = DeliveryMethod.OnCourse });
            Assert.Equal("A-17", (await purchased).OrderNumber);

            var purchase = JObject.Parse(host.Http.Body("POST", "/internal/vendors/V1/purchase"));
            Assert.Equal("9001", (string)purchase["InvoiceId"]);
            Assert.Equal(5.4f, (float)purchase["Payments"][0]["Amount"]["Value"]);
            Assert.Equal(3, (int)purchase["Payments"][0]["PaymentDetail"]["WalletOptionId"]);
            Assert.Equal(SmartPlayHost.Email, (string)purchase["Email"]);
            Assert.Equal("[9001]", host.Http.Body("POST", "/api/v1/devices/device-1/orders").Replace("\n", "").Replace(" ", ""));
            Assert.Equal((int)DeliveryMethod.Deliver, (int)JObject.Parse(host.Http.Body("POST", "/api/v1/orders/9001/deliveryOptions"))["DeliveryMethod"]);
            // PurchaseOrderResponse is raised just before the invoice is dropped.
            Assert.True(SpinWait.SpinUntil(() => host.Orders.Invoice == null, 5000));
        }

        [Fact]
        public async Task PurchaseOnAGermanDevicePaysTheInvoiceTotal()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var host = new SmartPlayHost();
                host.Http.Answer("POST", "/internal/vendors/V1/invoice", @"{""Id"":""9002"",""Items"":[{""Id"":""i1"",""VariantId"":""v1""}],""GrandTotal"":{""Value"":12.50,""CurrencyCode"":""EUR""}}");
                host.Http.Answer("POST", "/internal/vendors/V1/purchase", @"{""OrderId"":""9002"",""OrderNumber"":""A-19""}");
                await host.Menu.LoadMenuListAsync();
                await host.Cart.LoadCartAsync("42");
                host.Cart.AddProduct("v1");
                var invoice = SmartPlayHost.Next<CreatesInvoiceResponse>(h => host.Orders.CreateInvoiceResponse += h, h => host.Orders.Error += h);
                host.Orders.CreateInvoice(CancellationToken.None);
                await invoice;

                var purchased = SmartPlayHost.Next<OrderDetailsResponse>(h => host.Orders.PurchaseOrderResponse += h, h => host.Orders.Error += h);
                host.Orders.EndPurchaseOrder(new Payment { PaymentDetail = new SmartPlayPaymentDetail { WalletOptionId = 3 } }, "5550100", new DeliveryOptions());
                await purchased;

                var purchase = JObject.Parse(host.Http.Body("POST", "/internal/vendors/V1/purchase"));
                Assert.Equal(12.5f, (float)purchase["Payments"][0]["Amount"]["Value"]);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public async Task CheckoutForAPickupButtonOnlyCourseOffersPickupAloneAndSelectsIt()
        {
            var host = new SmartPlayHost();
            host.Http.Answer("GET", "/internal/vendors/V1/course/42/settings", @"{""VendorId"":""V1"",""OrderMethod"":3}");
            var offered = new TaskCompletionSource<DeliveryOptionsInfo>();
            var screen = new Mock<ICheckoutViewManager>();
            screen.Setup(s => s.InvokeActionOnMainThread(It.IsAny<Action>())).Callback<Action>(a => a());
            screen.Setup(s => s.SetupDeliveryOptions(It.IsAny<DeliveryOptionsInfo>())).Callback<DeliveryOptionsInfo>(o => offered.TrySetResult(o));
            var checkout = new CheckoutViewModel(screen.Object, host.Orders, host.Auth.Object, host.General.Object, host.Payment.Object);

            checkout.GetDeliveryOptions();

            var options = await offered.Task.WaitAsync(TimeSpan.FromSeconds(10));
            Assert.True(options.IsPickupAvaliable);
            Assert.False(options.IsDeliveryAvaliable);
            Assert.Equal(DeliveryMethod.Pickup, checkout.SelectedDeliveryMethod);
        }

        [Fact]
        public async Task CheckoutWithNoActiveCourseShowsAnErrorInsteadOfTheDeliveryOptions()
        {
            var host = new SmartPlayHost();
            host.Vendor.ActivateFacility(null);
            var shown = new TaskCompletionSource<string>();
            var screen = new Mock<ICheckoutViewManager>();
            screen.Setup(s => s.InvokeActionOnMainThread(It.IsAny<Action>())).Callback<Action>(a => a());
            screen.Setup(s => s.ShowError(It.IsAny<Exception>(), It.IsAny<string>())).Callback<Exception, string>((e, m) => shown.TrySetResult(m));
            var checkout = new CheckoutViewModel(screen.Object, host.Orders, host.Auth.Object, host.General.Object, host.Payment.Object);

            checkout.GetDeliveryOptions();

            Assert.Equal(CommonText.ErrorUnknown, await shown.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            screen.Verify(s => s.SetupDeliveryOptions(It.IsAny<DeliveryOptionsInfo>()), Times.Never);
        }

        [Fact]
        public async Task CheckoutWhosePaymentRefreshFailsShowsTheErrorAndStopsShowingBusy()
        {
            var host = new SmartPlayHost();
            host.General.Setup(g => g.IsSmartPlaySessionActiveAsync()).ReturnsAsync(true);
            host.Payment.Setup(p => p.UpdatePaymentDataAsync()).ThrowsAsync(new TaskCanceledException());
            var shown = new TaskCompletionSource<string>();
            var busy = true;
            var screen = new Mock<ICheckoutViewManager>();
            screen.Setup(s => s.InvokeActionOnMainThread(It.IsAny<Action>())).Callback<Action>(a => a());
            screen.Setup(s => s.IsBusy(It.IsAny<object>(), It.IsAny<bool>())).Callback<object, bool>((_, b) => busy = b);
            screen.Setup(s => s.ShowError(It.IsAny<Exception>(), It.IsAny<string>())).Callback<Exception, string>((e, m) => shown.TrySetResult(m));
            var checkout = new CheckoutViewModel(screen.Object, host.Orders, host.Auth.Object, host.General.Object, host.Payment.Object);

            checkout.Load();

            Assert.Equal(CommonText.ErrorTimeoutMessage, await shown.Task.WaitAsync(TimeSpan.FromSeconds(10)));
            Assert.False(busy);
        }

        [Fact]
        public async Task CheckInPostsOpenSlotsAndKeepsTheReservationForLater()
        {
            var host = new SmartPlayHost();
            host.Http.Answer("POST", "/rest/customers/golfer%40example.com/reservations/77/check-in", "{}");
            var reservation = new SmartPlayReservationDetail
            {
                Id = 77,
                ConfirmationNumber = "C-77",
                AvaliableBookingSlots = new List<Slot> { new Slot { SlotNumber = "1", Name = "Lee" }, new Slot { SlotNumber = "2" } },
                PayAndCheckInOrderDetails = new OrderDetailsResponse { OrderNumber = "A-18" }
            };

            var checkedIn = SmartPlayHost.Next<SmartPlayReservationDetail>(h => host.CheckIn.CheckInResponse += h, h => host.CheckIn.Error += h);
            await host.CheckIn.CheckInAsync(reservation);
            Assert.Same(reservation, await checkedIn);

            var body = JObject.Parse(host.Http.Body("POST", "/rest/customers/golfer%40example.com/reservations/77/check-in"));
            Assert.Equal(new[] { "1", "2" }, body["AvaliableBookingSlots"].Select(s => (string)s["SlotNumber"]));
            var cached = await host.CheckIn.GetCachedReservationAsync(SmartPlayHost.Email, "C-77");
            Assert.Equal("A-18", cached.PayAndCheckInOrderDetails.OrderNumber);
        }
    }
}
