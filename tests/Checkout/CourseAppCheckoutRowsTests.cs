using Android.App;
using Android.Widget;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Droid.CheckoutFlow;
using CyleRa.Droid.CheckoutPackage;
using Moq;
using Tests.CourseAppAccount;
using Xunit;

namespace Tests.Checkout
{
    /// <summary>
    /// The course app's tee-time detail and checkout lists in the running app: each row is made by
    /// the holder of its own type.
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
    }
}
