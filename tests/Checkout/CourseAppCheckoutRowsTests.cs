using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business;
using CyleRa.Business.PartnerBooking;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.PromoSelector;
using CyleRa.Checkout.Droid.TeeTimeCheckoutView;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Droid.CheckoutFlow;
using CyleRa.Droid.CheckoutPackage;
using CyleRa.Model;
using Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult;
using Moq;
using Tests.CourseAppAccount;
using Xunit;

namespace Tests.Checkout
{
    /// <summary>
    /// The course app's tee-time detail and checkout screens in the running app: each list row is
    /// made by the holder of its own type; a partner's rate lookup that fails; checkout sheets that
    /// Android makes again.
    /// </summary>
    [Collection("CompeteLocator")]
    public class CourseAppCheckoutRowsTests
    {
        [Fact]
        public void TheGolferCountAndPaymentRowsAreMadeAndBoundByTheirOwnHolders()
        {
            try
            {
                var main = AccountScreensTests.StartToTheMainScreen();
                var parent = new LinearLayout(main);
                var golfers = new Mock<IInvoiceGolferCountProvider>();
                golfers.Setup(g => g.GetGolferCount()).Returns(2);
                var detail = new TeeTimeDetailViewCourseAppAdapterAnimate(golfers.Object, main) { FacilitySummary = new FacilitySummary { FacilityName = "Pine Links" } };

                // Facility, date and rate, then a separator, then the golfer count.
                var golferRow = Assert.IsType<GolferCountViewHolder>(detail.OnCreateViewHolder(parent, detail.GetItemViewType(4)));
                detail.OnBindViewHolder(golferRow, 4);
                var checkout = new CourseAppTeeTimeCheckoutViewAdapter(main);

                Assert.Equal(TeeTimeCheckoutFlowResource.GolferCountSelectionText, golferRow.TextView.Text);
                Assert.True(((RadioButton)golferRow.GolferCountSegmentControl.GetChildAt(1)).Checked);
                // The payment header, then the payment method.
                var payment = Assert.IsType<PaymentMethodViewHolderV2>(checkout.OnCreateViewHolder(parent, checkout.GetItemViewType(1)));
                checkout.OnBindViewHolder(payment, 1);
                Assert.Equal(TeeTimeCheckoutFlowResource.SelectPaymentMethod, payment.ItemView.FindViewById<TextView>(CyleRa.Droid.Resource.Id.title).Text);
            }
            finally
            {
                ActivityThread.Stop();
            }
        }

        // A partner whose rate cannot be looked up (the network is down) does not leave the
        // detail screen waiting: the error is shown and the invoice is asked for again.
        [Fact]
        public void APartnerRateThatCannotBeLookedUpIsReportedAndTheInvoiceIsAskedForAgain()
        {
            CyleRaApiService appApi = null;
            ITeeTimesService appTeeTimes = null;
            try
            {
                var main = AccountScreensTests.StartToTheMainScreen();
                (appApi, appTeeTimes) = (Locator.Get<CyleRaApiService>(), Locator.Get<ITeeTimesService>());
                var backend = new CheckoutHost();
                backend.Answer("GET /applications/" + CyleraConfigConstant.ApplicationId + "/teetimes/invoice", "{\"IsSuccessful\":true,\"MainInvoice\":{\"FacilityID\":1001,\"TeeTimeRateID\":9001,\"PlayerCount\":2,\"CurrencyCode\":\"USD\"," +
                    "\"TotalDue\":{\"Items\":[{\"Key\":\"GRNFEE\",\"Type\":1,\"DisplayText\":\"Green fees\",\"Original\":64,\"SubTotal\":64,\"Total\":64}],\"Summary\":{\"Original\":64,\"SubTotal\":64,\"Total\":64}}}}");
                Locator.RegisterInstance(backend.Api);
                var lookup = new TaskCompletionSource<IEnumerable<TeeTimeRateCourseApp>>();
                var teeTimes = new Mock<ITeeTimesService>();
                teeTimes.Setup(t => t.GetTeeTimeRatesForUser(It.IsAny<bool>(), It.IsAny<string>(), It.IsAny<TeeTimesPredicate>(), It.IsAny<int>())).Returns(lookup.Task);
                Locator.RegisterInstance(teeTimes.Object);
                TeeTimeSelectUtil.OpenTeeTimeDetails(main, 1001, 9001, 2);
                AccountScreensTests.WaitFor("Button #primary_action \"Continue to Book\"\n");
                ActivityThread.RunUntilIdle();
                var checkout = (TeeTimeCheckoutFlowActivity)ActivityThread.CurrentActivity;
                var rows = (TeeTimeDetailViewCourseAppAdapterAnimate)((RecyclerView)ActivityThread.FindView("list")).GetAdapter();
                rows.OnPlayerPartnerSearchEvent(rows, new PlayerPartnerEventArgs { PlayerPartner = new GolfPartner() });
                ActivityThread.RunUntilIdle();
                checkout.SupportFragmentManager.Fragments.OfType<PlayerPartnerSearchFragment>().Single()
                    .DidSelectSearchItem(new GolfPartner { EmailAddress = "jo.birdie@example.com", FullName = "Jo Birdie" });
                for (var i = 0; i < 100 && teeTimes.Invocations.Count == 0; i++) Thread.Sleep(50);
                ActivityThread.RunUntilIdle();
                var asked = InvoiceRequests(backend);

                lookup.SetException(new HttpRequestException("No network"));
                for (var i = 0; i < 50 && InvoiceRequests(backend) == asked; i++) ActivityThread.RunUntilIdle();

                Assert.True(InvoiceRequests(backend) > asked, "the invoice was not asked for again");
                Assert.Contains("dialog AlertDialog", ActivityThread.DumpScreen());
            }
            finally
            {
                ActivityThread.Stop();
                if (appApi != null)
                {
                    Locator.RegisterInstance(appApi);
                    Locator.RegisterInstance(appTeeTimes);
                }
            }
        }

        static int InvoiceRequests(CheckoutHost backend)
        {
            lock (backend.Requests)
            {
                return backend.Requests.Count(r => r.Request.StartsWith("GET /applications/" + CyleraConfigConstant.ApplicationId + "/teetimes/invoice?"));
            }
        }

        // A checkout sheet and the donation picker or promo code selector it held, made again by
        // Android after a rotation (parameterless, without what the checkout handed them), close
        // instead of crashing.
        [Theory]
        [InlineData(typeof(CheckoutBottomSheetDialogFragment), typeof(CharityCustomFragment))]
        [InlineData(typeof(CheckoutBottomSheetDialogFragment), typeof(PromoSelectorFragment))]
        [InlineData(typeof(CheckoutBaseBottomSheetDialogFragment), typeof(PromoSelectorFragment))]
        public void APickerMadeAgainClosesItsSheet(System.Type sheetType, System.Type picker)
        {
            try
            {
                var main = AccountScreensTests.StartToTheMainScreen();
                var sheet = (CheckoutBottomSheetDialogFragment)Fragment.Instantiate(main, sheetType.FullName, null);
                sheet.Fragment = Fragment.Instantiate(main, picker.FullName, null);
                sheet.ShowNow(main.SupportFragmentManager, "BottomSheetDialog");
                ActivityThread.RunUntilIdle();

                Assert.DoesNotContain("dialog BottomSheetDialog", ActivityThread.DumpScreen());
            }
            finally
            {
                ActivityThread.Stop();
            }
        }
    }
}
