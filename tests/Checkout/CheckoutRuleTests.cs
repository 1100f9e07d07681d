using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.Service.TeeTimeRateTag;
using Moq;
using Xunit;

namespace Tests.Checkout
{
    /// <summary>
    /// The rules the checkout jobs rest on: side-cart promo codes, refused codes, card checks
    /// before an order is sent, card number types, reservations shared with invited golfers.
    /// </summary>
    [Collection("CompeteLocator")]
    public class CheckoutRuleTests
    {
        [Fact]
        public void SideCartCodeJoinsAMissingPromoListWhenBuyingTheMembershipAndLeavesWithIt()
        {
            CheckoutJobTests.SideCart("SIDECART");

            Assert.Equal(new[] { "SIDECART" }, PromoCodeUtil.ApplySideCartPromoCode(null, true));
            Assert.Equal(new[] { "A" }, PromoCodeUtil.ApplySideCartPromoCode(new List<string> { "SIDECART", "A" }, false));
        }

        [Fact]
        public async Task CodeTheInvoiceRefusesIsReportedAsTheBadOne()
        {
            var host = new CheckoutHost();
            host.Answer("POST /applications/7/teetimes/invoice", CheckoutJobTests.Invoice);
            var general = CheckoutJobTests.SideCart("SIDECART");
            var account = await host.SignedInAccountAsync();
            var manager = new TeeTimeCheckoutManager(new TeeTimeCheckoutData(101, 7, 9001, 2, false, false, false, 0, 0, null, null, false),
                account, null, host.Api, host.Api, account, host.Api, null, null, general.Object, null);
            var first = new CheckoutJobTests.CheckoutScreen();
            manager.CheckoutPresenter = first;
            first.Quote(2, "SPRING10");
            Wait.For(first.Invoice);
            host.Replace("POST /applications/7/teetimes/invoice", "{\"IsSuccessful\":false}");
            var second = new CheckoutJobTests.CheckoutScreen();
            manager.CheckoutPresenter = second;

            second.Quote(2, "SPRING10", "EXPIRED5");

            Assert.Equal("EXPIRED5|InvalidInvoiceException", Wait.For(second.Failed));
        }

        [Theory]
        [InlineData("19", CheckoutPaymentType.CreditCard, false, CheckoutPrecondition.ExpiredPaymentMethod)]
        [InlineData("30", CheckoutPaymentType.MasterPass, true, CheckoutPrecondition.InvalidPaymentMethodForVip)]
        public async Task PaymentThatCannotPayStopsThePurchaseBeforeAnyOrderIsSent(string cardYear, CheckoutPaymentType paymentType, bool buyingMembership, CheckoutPrecondition expected)
        {
            var host = new CheckoutHost();
            host.Answer("GET /rest/customers/golfer@example.com/wallet", CheckoutJobTests.Wallet.Replace("\"30\"", "\"" + cardYear + "\""));
            host.Answer("POST /applications/7/teetimes/invoice", CheckoutJobTests.Invoice);
            var general = CheckoutJobTests.SideCart("SIDECART");
            var account = await host.SignedInAccountAsync();
            var data = new TeeTimeCheckoutData(101, 7, 9001, 2, false, false, false, 0, 0, null, null, false);
            data.Payment.SetDefaultPaymentOption(account.Wallet);
            data.Payment.PaymentType = paymentType;
            var manager = new TeeTimeCheckoutManager(data, account, null, host.Api, host.Api, account, host.Api, null, null, general.Object, null);
            var screen = new CheckoutJobTests.CheckoutScreen();
            manager.CheckoutPresenter = screen;
            screen.Quote(2);
            Wait.For(screen.Invoice);

            screen.Buy("123", buyingMembership);

            Assert.Equal(expected.ToString(), Wait.For(screen.Failed));
            Assert.DoesNotContain(host.Requests, r => r.Request.Contains("/orders"));
        }

        [Fact]
        public void TheTeeTimeDetailShowsTheMessageOfARestrictedRate()
        {
            var data = new TeeTimeCheckoutData(101, 7, 9001, 2, false, false, false, 0, 0, null, null, false) { IsAuthenticated = () => false };
            data.TeeTimeInvoice = Newtonsoft.Json.JsonConvert.DeserializeObject<TeeTimeInvoice>(
                "{\"IsRateRestricted\":true,\"RestrictedRateMessage\":\"Residents only\",\"TotalDue\":{\"Items\":[{\"Key\":\"GRNFEE\",\"Original\":40}]}}");
            var screen = new Mock<ITeeTimeDetailScreen>().SetupAllProperties().Object;

            DetailScreenUtil.SetData(screen, data);

            Assert.Equal("Residents only", screen.RestrictedRateMessage);
        }

        [Fact]
        public void TheConfirmationSplitsAProductCardTypeWrittenWithACapitalEnding()
        {
            CheckoutJobTests.SideCart("SIDECART");
            var card = new CyleRa.Checkout.Model.PayDetail.CreditCardPaymentDetail { CreditCardType = "Visa Ending 1234", AmountCharged = new CyleRa.Mobile.Models.DataContracts.Money("USD", 50) };
            var product = new CyleRa.Checkout.Model.Order.PurchaseDetail { PaymentDetails = new List<CyleRa.Checkout.Model.PayDetail.CreditCardPaymentDetail> { card } };

            CyleRa.Business.CheckoutFlow.ConfirmationScreenUtil.SetData(new Mock<ITeeTimeConfirmationScreen>().SetupAllProperties().Object,
                new TeeTimeCheckoutData(101, 7, 9001, 2, false, false, false, 0, 0, null, null, false), new FacilitySummary(), null, null, null, null, null, productDetail: product);

            Assert.Equal(("Visa", "1234"), (card.CreditCardType, card.LastFour));
        }

        [Theory]
        [InlineData("4111111111111111", CreditCardType.Visa)]
        [InlineData("411111111111", CreditCardType.InvalidLength)]
        [InlineData("378282246310005", CreditCardType.Amex)]
        [InlineData("9111111111111111", CreditCardType.Unknown)]
        public void CardTypeComesFromTheNumberPrefixAndLength(string number, CreditCardType type)
        {
            Assert.Equal(type, CreditCardUtil.GetCardType(number));
        }

        [Fact]
        public void ACardIsFoundInASetByEveryOptionEqualToIt()
        {
            var stored = new CreditCardPaymentOption { WalletOptionId = 3, Name = "Pat Lee", Type = "Visa", LastFour = "1111", ExpirationMonth = "12", ExpirationYear = "30" };
            var renamed = new CreditCardPaymentOption { WalletOptionId = 3, Name = "P. Lee", Type = "Visa", LastFour = "1111", ExpirationMonth = "12", ExpirationYear = "30" };
            var typedIn = new CreditCardPaymentOption { Name = "Pat Lee", Type = "Visa", Number = "4111 1111 1111 1111", ExpirationMonth = "12", ExpirationYear = "30" };
            var cards = new HashSet<CreditCardPaymentOption> { stored };

            Assert.True(renamed.Equals(stored) && typedIn.Equals(stored));
            Assert.True(cards.Contains(renamed) && cards.Contains(typedIn));
        }

        [Fact]
        public void ACardWhoseTypeIsNotKnownCanBeKeptInASet()
        {
            var card = new CreditCardPaymentOption { WalletOptionId = 3, Name = "Pat Lee", LastFour = "1111", ExpirationMonth = "12", ExpirationYear = "30" };

            Assert.Contains(card, new HashSet<CreditCardPaymentOption> { card });
        }

        [Fact]
        public void InvitedGolferSeesTheSharedReservationAsConfirmed()
        {
            var host = new CheckoutHost();
            host.Answer("GET /rest/customers/reservations/777",
                "{\"ReservationID\":777,\"Players\":3,\"ChannelID\":5,\"TeeTime\":{\"FacilityID\":101,\"Time\":\"2027-05-01T08:10:00\"},\"FacilityDetail\":{\"ID\":101,\"Name\":\"Pine Links\",\"FacilityTags\":[]}}");
            host.Answer("GET /rest/channel/5/facilities/101/reviews", "{}");
            var manager = new ReservationHistoryManager(host.Auth.Object, host.Api, new CyleRaRateTagService(null), null);
            var screen = new CheckoutJobTests.ReservationScreen();
            manager.ConfirmationDetailPresenter = screen;

            screen.Open(777, sanitized: true);
            var detail = Wait.For(screen.Detail);

            Assert.Equal(ReservationStatus.Confirmed, detail.Status);
            Assert.True(detail.IsSanitized);
            Assert.Equal(101, detail.Invoice.FacilityID);
            Assert.Equal(3, detail.Invoice.PlayerCount);
            Assert.Equal("Pine Links", detail.Facility.Name);
        }
    }
}
