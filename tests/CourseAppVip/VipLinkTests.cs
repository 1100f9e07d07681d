using System;
using System.Net.Http;
using Android.App;
using CyleRa.Business;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.VIP;
using CyleRa.Droid.CyleRaVIP;
using CyleRa.Mobile.GeoData.Service;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using Host;
using Moq;
using Refit;
using Tests.Checkout;
using Tests.CourseAppRewards;
using Xunit;

namespace Tests.CourseAppVip
{
    /// <summary>
    /// The membership link opens the landing page; a signed-in golfer who is no member goes on to
    /// the checkout of the configured plan, with the address form filled from the profile.
    /// </summary>
    [Collection("CompeteLocator")]
    public class VipLinkTests
    {
        [Fact]
        public void TheVipLinksContinueOpensTheCheckoutOfThePlanWithTheGolfersAddress()
        {
            try
            {
                FriendsScreenTests.StartApp();
                var host = new CheckoutHost();
                host.Auth.Setup(a => a.IsAuthenticated()).ReturnsAsync(true);
                host.Auth.Setup(a => a.GetUserProfileAsync(It.IsAny<bool>())).ReturnsAsync(new UserProfile
                {
                    EmailAddress = CheckoutHost.Email, FirstName = "Pat", LastName = "Lee", PhoneNumber = "4045550199",
                    Address = new UserProfileAddress { Line1 = "1 Main St", City = "Denver", Country = "US", StateProvinceCode = "CO", PostalCode = "80211" }
                });
                host.Answer("GET /rest/channel/5/customers/golfer@example.com/subscriptions", "[]");
                host.Answer("GET /rest/channel/5/products/37/get", "{\"ProductID\":37,\"ProductTypeID\":9,\"ProductName\":\"Membership Plus\",\"ProductIsActive\":true,\"ProductTypeIsActive\":true,"
                    + "\"PriceList\":[{\"ProductID\":37,\"ProductPriceID\":65,\"Price\":99.99,\"Description\":\"Annual\",\"IsActive\":true}]}");
                host.Answer("GET /rest/customers/golfer@example.com/channel/5/productprice/65/invoice", "{\"CurrencyCode\":\"USD\",\"Subtotal\":99.99,\"TotalDue\":99.99}");
                host.Answer("GET /rest/customers/golfer@example.com/wallet", CheckoutJobTests.Wallet);
                host.Answer("GET /rest/countries", "[{\"code\":\"US\",\"name\":\"United States\"},{\"code\":\"CA\",\"name\":\"Canada\"}]");
                host.Answer("GET /rest/countries/US/states", "[{\"Code\":\"CO\",\"Name\":\"Colorado\"}]");
                // The services as the loader registers them, over the test's answers.
                Locator.RegisterInstance(host.Auth.Object);
                Locator.RegisterInstance<ICyleRaProductService>(host.Api);
                Locator.RegisterInstance<ICyleRaInvoiceService>(host.Api);
                Locator.RegisterInstance<ICyleRaPaymentService>(host.Api);
                Locator.RegisterInstance<IVipAccountManager>(new VipAccountManager(host.Auth.Object, host.Api));
                Locator.RegisterInstance<IVipProductProvider>(new VipProductProvider(host.Api));
                var http = new HttpClient(host) { BaseAddress = new Uri("https://api.booking.example") };
                Locator.RegisterInstance<ILocationLookupService>(new LocationLookupService(RestService.For<ICyleRaLocationLookupApi>(http, CyleRaApiBuilder.GetRefitSettings())));

                Locator.Get<IDeepLinkService>().TryOpenDeepLink("https://www.cylera.example/vip");
                ActivityThread.RunUntilIdle();
                Assert.IsType<VipLandingActivity>(ActivityThread.CurrentActivity);
                AppHost.Execute("tap vipContinueButton");
                ActivityThread.RunUntilIdle();
                var checkout = ActivityThread.DumpScreen();

                Assert.IsType<VipCheckoutActivity>(ActivityThread.CurrentActivity);
                Assert.Contains("TextView #labelTextView \"Membership Plus\"", checkout);
                Assert.Contains("TextView #valueTextView \"$99.99\"", checkout);
                Assert.Contains("TextInputEditText #cityTextField \"Denver\"", checkout);
                Assert.Contains("TextView \"United States\"", checkout);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        [Fact]
        public void AMembershipOverviewLinkWithoutTitlesOpensTheLandingPage()
        {
            try
            {
                FriendsScreenTests.StartApp();
                Locator.Get<IDeepLinkService>().TryOpenDeepLink("https://www.cylera.example/membership/overview/92943294365");
                ActivityThread.RunUntilIdle();
                Assert.IsType<VipLandingActivity>(ActivityThread.CurrentActivity);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
