using System;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Utils;
using Cylera.Smart.Play.Services.LandingPage;
using Cylera.Smart.Play.Services.Devices;
using Cylera.Mobile.Services.Common.Providers;
using Moq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.SmartPlay
{
    [Collection("CompeteLocator")]
    public class SmartPlayRuleTests
    {
        static async Task<SmartPlayHost> HostWithCart(params string[] variants)
        {
            var host = new SmartPlayHost();
            await host.Menu.LoadMenuListAsync();
            await host.Cart.LoadCartAsync("42");
            foreach (var variant in variants)
            {
                host.Cart.AddProduct(variant);
            }
            return host;
        }

        [Fact]
        public async Task RejectedInvoiceReportsTheServersFaultAndLeavesCartUninvoiced()
        {
            var host = await HostWithCart("v1");
            host.Http.Answer("POST", "/internal/vendors/V1/invoice", @"{""Message"":""Kitchen closed""}", HttpStatusCode.BadRequest);

            var error = SmartPlayHost.Next<Exception>(h => host.Orders.Error += h);
            host.Orders.CreateInvoice(CancellationToken.None);

            var fault = Assert.IsType<SmartPlaySimpleApiException>(await error);
            Assert.Equal(HttpStatusCode.BadRequest, fault.StatusCode);
            Assert.Contains("Kitchen closed", fault.Message);
            Assert.Null(host.Cart.Cart.InvoiceId);
        }

        [Fact]
        public async Task InvoiceWithoutIdIsRefused()
        {
            var host = await HostWithCart("v1");
            host.Http.Answer("POST", "/internal/vendors/V1/invoice", @"{""OrderNumber"":""A-1""}");

            var error = SmartPlayHost.Next<Exception>(h => host.Orders.Error += h);
            host.Orders.CreateInvoice(CancellationToken.None);

            Assert.IsType<SmartPlayInvalidInvoiceException>(await error);
        }

        [Fact]
        public async Task ReopenedInvoiceIsBroughtInStepWithTheCart()
        {
            var host = await HostWithCart("v1", "v2");
            host.Cart.UpdateInvoice("9001");
            host.Http.Answer("GET", "/internal/vendors/V1/course/42/order/9001",
                @"{""OrderId"":""9001"",""Items"":[{""Id"":""i1"",""VariantId"":""v1""},{""Id"":""i2"",""VariantId"":""v1""}]}");
            host.Http.Answer("PUT", "/internal/vendors/V1/addproducts", @"{""Id"":""9001""}");
            host.Http.Answer("PUT", "/internal/vendors/V1/removeproducts", @"{""Id"":""9001"",""OrderNumber"":""A-19""}");

            var invoice = SmartPlayHost.Next<CreatesInvoiceResponse>(h => host.Orders.CreateInvoiceResponse += h, h => host.Orders.Error += h);
            host.Orders.CreateInvoice(CancellationToken.None);
            Assert.Equal("A-19", (await invoice).OrderNumber);

            var added = JObject.Parse(host.Http.Body("PUT", "/internal/vendors/V1/addproducts"));
            Assert.Equal(new[] { "v2" }, added["Items"].Select(i => (string)i["Id"]));
            var removed = JObject.Parse(host.Http.Body("PUT", "/internal/vendors/V1/removeproducts"));
            Assert.Equal("9001", (string)removed["OrderReferenceId"]);
            Assert.Equal(new[] { "i1" }, removed["OrderItems"].Select(i => (string)i));
        }

        [Fact]
        public async Task SignedOutGolferCannotCheckIn()
        {
            var host = new SmartPlayHost(signedIn: false);

            var error = SmartPlayHost.Next<Exception>(h => host.CheckIn.Error += h);
            await host.CheckIn.CheckInAsync(new SmartPlayReservationDetail { Id = 77 });

            Assert.Equal("Authentication fail", (await error).Message);
            Assert.DoesNotContain(host.Http.Requests, r => r.Path.Contains("check-in"));
        }

        [Fact]
        public async Task LandingPageForACourseNotNearbyRaisesFacilityNotFound()
        {
            var host = new SmartPlayHost();
            host.Http.Answer("GET", "/rest/channel/21/facilities",
                @"[{""ID"":42,""Name"":""Desert Links"",""FacilityVendors"":{""Value"":{""Vendors"":[{""VendorId"":""V1""}]}}}]");
            host.Http.Answer("GET", "/internal/course/42/settings", @"{""VendorId"":""V1"",""EnableSmartPlayMenu"":true}");
            var devices = new SmartPlayDevicesService(new Mock<Cylera.Smart.Play.Model.Providers.ISmartPlayWebApiProvider>().Object, Mock.Of<IChannelIdProvider>(), host.General.Object);
            var landing = new SmartPlayLandingPageService(new Mock<Cylera.Smart.Play.Model.Providers.ISmartPlayOrderApiProvider>().Object,
                host.Vendor, host.General.Object, devices, host.Auth.Object, host.Orders, host.CheckIn);
            var notFound = new TaskCompletionSource<bool>();
            landing.FacilityNotFoundError += (s, e) => notFound.TrySetResult(true);

            var response = SmartPlayHost.Next<LandingPageResponse>(h => landing.LoadLandingPageResponse += h, h => landing.Error += h);
            landing.LoadLandingPage(99);

            Assert.Null((await response).FacilityDetail);
            Assert.True(notFound.Task.IsCompleted);
        }
    }
}
