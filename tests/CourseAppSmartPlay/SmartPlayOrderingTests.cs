using System;
using System.IO;
using System.Reactive.Linq;
using Android.App;
using Android.Views;
using CyleRa.Business;
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Droid.SmartPlay;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Model.Services.Orders;
using Host;
using Moq;
using Tests.SmartPlay;
using Xunit;

namespace Tests.CourseAppSmartPlay
{
    /// <summary>
    /// SmartPlay ordering in the running course app: a menu link opens the menu, a category its
    /// products, and the cart goes on to checkout with the invoice of what was added, then to the payment step.
    /// </summary>
    [Collection("CompeteLocator")]
    public class SmartPlayOrderingTests
    {
        [Fact]
        public void AMenuLinkLeadsThroughACategoryToTheCheckoutOfTheCart()
        {
            var data = Path.Combine(Path.GetTempPath(), "cylera-host-tests", Guid.NewGuid().ToString("N"));
            try
            {
                Akavache.BlobCache.Secure.InvalidateAll().Wait();
                AppHost.Start("course", AppHost.FindRoot(), data);
                ActivityThread.Stop();
                AppHost.Start("course", AppHost.FindRoot(), data);
                var host = new SmartPlayHost();
                host.General.Setup(g => g.IsSmartPlaySessionActiveAsync()).ReturnsAsync(true);
                host.Http.Answer("POST", "/internal/vendors/V1/invoice", @"{""Id"":""9001"",""Items"":[{""Id"":""i1"",""VariantId"":""v1"",""ProductName"":""Water"",""Quantity"":1,
                    ""ProductPrice"":{""Value"":2.5,""CurrencyCode"":""USD""}}],""Subtotal"":{""Value"":2.5,""CurrencyCode"":""USD""},""GrandTotal"":{""Value"":2.7,""CurrencyCode"":""USD""}}");
                Locator.RegisterInstance<ISmartPlayOrderService>(host.Orders);
                Locator.RegisterInstance<IAuthenticationService>(host.Auth.Object);

                Locator.Get<IDeepLinkService>().TryOpenDeepLink("https://www.cylera.example/smart-play/42/menu");
                ScreenShowing("#name \"Food\"");
                Assert.IsType<MenuActivity>(ActivityThread.CurrentActivity);
                ((View)ActivityThread.FindView("name").Parent).PerformClick();
                ScreenShowing("#name \"Water\"");
                Assert.IsType<ProductListActivity>(ActivityThread.CurrentActivity);
                ((ViewGroup)ActivityThread.FindView("recyclerview")).GetChildAt(0).PerformClick();
                AppHost.Execute("tap action_button");
                AppHost.Execute("tap checkout_button");
                var screen = ScreenShowing("$2.70");

                Assert.IsType<CheckoutActivity>(ActivityThread.CurrentActivity);
                Assert.Contains("TextView #quantity \"(1 x $2.50)\"", screen);
                Assert.Contains("TextView #total_info_value \"$2.70\"", screen);
                Assert.Contains("\"Items\":[{\"Id\":\"v1\"", host.Http.Body("POST", "/internal/vendors/V1/invoice"));

                // The payment step: the payment manager's screen opens under its toolbar.
                AppHost.Execute("tap card_container");
                Assert.IsType<CyleRa.Droid.CheckoutFlow.SmartPlayPaymentManagerActivity>(ActivityThread.CurrentActivity);
                Assert.Contains("Toolbar #toolbarPayments", ActivityThread.DumpScreen());
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        /// <summary>The host loop runs until the screen shows the text (the services answer off the loop).</summary>
        internal static string ScreenShowing(string text)
        {
            var screen = ActivityThread.DumpScreen();
            for (var until = DateTime.UtcNow.AddSeconds(10); !screen.Contains(text) && DateTime.UtcNow < until; screen = ActivityThread.DumpScreen())
            {
                ActivityThread.RunUntilIdle();
            }
            return screen;
        }
    }
}
