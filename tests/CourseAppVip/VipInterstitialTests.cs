using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Android.App;
using CyleRa.Business;
using CyleRa.Business.CheckoutFlow;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.VIP;
using Host;
using Moq;
using Newtonsoft.Json;
using Tests.CourseAppAccount;
using Xunit;
using CustomerProductOffer = CyleRa.Business.Membership.Service.CustomerProductOffer;
using IMembershipPopUpService = CyleRa.Business.Services.Membership.IMembershipPopUpService;

namespace Tests.CourseAppVip
{
    /// <summary>
    /// The membership pop-up of a tee-time checkout shows the page of the offer's interstitial version
    /// (the backend stand-in's template) filled with the offer's name and price, and keeps its savings for the checkout.
    /// </summary>
    [Collection("CompeteLocator")]
    public class VipInterstitialTests
    {
        // The offer in the shape the backend stand-in answers it.
        const string Offer = "{\"productId\":37,\"productPriceId\":65,\"productName\":\"Membership Plus\",\"interstitialVersion\":\"1\",\"instantSavings\":3.5,\"instantSavingsRounded\":4,"
            + "\"productPrice\":{\"culture\":\"en-US\",\"currencyCode\":\"USD\",\"value\":99.99,\"formattedValue\":\"$99.99\",\"currencySymbol\":\"$\"},\"sideCartPromoCodes\":[]}";

        [Fact]
        public void TheMembershipPopUpShowsThePageOfTheOffersVersionWithItsNameAndPrice()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var address = "http://localhost:" + ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using var server = new HttpListener();
            server.Prefixes.Add(address + "/");
            server.Start();
            string asked = null;
            // The page server: the data folder's template of the version asked.
            _ = Task.Run(async () =>
            {
                var context = await server.GetContextAsync();
                asked = context.Request.Url.AbsolutePath;
                var page = Path.Combine(AppHost.FindRoot(), "stubs", "Backend", "Data", "interstitial-" + Path.GetFileName(asked));
                context.Response.StatusCode = File.Exists(page) ? 200 : 404;
                if (File.Exists(page))
                    await context.Response.OutputStream.WriteAsync(File.ReadAllBytes(page));
                context.Response.Close();
            });
            try
            {
                AccountScreensTests.StartToTheMainScreen();
                AppConfigService.Configs.VipUrls.BaseInterstitialUrl = address + "/gn3/app_webview/interstitial-v3/gn-us";
                var products = new Mock<IVipProductProvider>();
                products.Setup(p => p.FetchProductAndProductPriceAsync(It.IsAny<VipProductType>()))
                    .ReturnsAsync((new VipProduct { ProductId = 37, ProductPriceId = 65, ProductTypeId = 9 }, new ProductInformationPrice { ProductPriceId = 65, Price = 99.99m }));
                Locator.RegisterInstance(products.Object);
                var provider = (NorsaNexGeneralProvider)Locator.Get<INorsaNexGeneralProvider>();
                provider.ProductOffer = JsonConvert.DeserializeObject<CustomerProductOffer>(Offer);

                Locator.Get<IMembershipPopUpService>().PresentVipPopUp();
                var screen = AccountScreensTests.WaitFor(" page \"");

                Assert.Equal("/gn3/app_webview/interstitial-v3/gn-us/1.html", asked);
                Assert.Contains("GnWebView #webView \"" + address + "/gn3/app_webview/interstitial-v3/gn-us\" page \"Membership Plus $99.99\"", screen);
                // The offer's savings are kept for the checkout's side cart.
                Assert.Equal(3, provider.InstantSavingsValue);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
