using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Common;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Manager.Payment;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.Service.TeeTimeRateTag;
using Moq;
using Tests.TeetimesResult;
using Xunit;

namespace Tests.Checkout
{
    /// <summary>
    /// The checkout jobs as the screens drive them: quote and book a tee time with a promo code,
    /// add and remove a card, cancel a reservation.
    /// </summary>
    [Collection("CompeteLocator")]
    public class CheckoutJobTests
    {
        internal const string Wallet = "{\"CreditCards\":[{\"WalletOptionId\":31,\"Name\":\"Pat Lee\",\"Type\":\"Visa\",\"LastFour\":\"1111\",\"ExpirationMonth\":\"12\",\"ExpirationYear\":\"30\",\"IsDefault\":true}]}";
        internal const string Invoice = "{\"IsSuccessful\":true,\"TeeTimeInvoice\":{\"FacilityID\":101,\"TeeTimeRateID\":9001,\"PlayerCount\":2,\"CurrencyCode\":\"USD\",\"PromoCodeApplied\":\"SPRING10\",\"DueOnline\":{\"Summary\":{\"Total\":54.0}}}}";

        internal static Mock<INorsaNexGeneralProvider> SideCart(string code)
        {
            var general = new Mock<INorsaNexGeneralProvider>();
            general.SetupGet(g => g.SideCartPromoCode).Returns(code);
            TestServices.Register(general.Object);
            return general;
        }

        [Fact]
        public async Task TeeTimeIsQuotedWithAPromoCodeAndBooked()
        {
            var host = new CheckoutHost();
            host.Answer("GET /rest/customers/golfer@example.com/wallet", Wallet);
            host.Answer("POST /applications/7/teetimes/invoice", Invoice);
            host.Answer("POST /rest/channel/5/customers/golfer@example.com/orders",
                "{\"Results\":[{\"__type\":\"TeeTimeOrderItemResult:#CyleRa.API.Contracts.DataContracts.Order.Results\",\"IsSuccessful\":true,\"ReservationConfirmation\":{\"ReservationID\":555,\"ConfirmationNumber\":\"C555\"}}]}");
            var general = SideCart("SIDECART");
            var account = await host.SignedInAccountAsync();
            var data = new TeeTimeCheckoutData(101, 7, 9001, 2, false, false, false, 0, 0, null, null, false);
            data.Payment.SetDefaultPaymentOption(account.Wallet);
            var manager = new TeeTimeCheckoutManager(data, account, null, host.Api, host.Api, account, host.Api, null, null, general.Object, null);
            var screen = new CheckoutScreen();
            manager.CheckoutPresenter = screen;

            screen.Quote(2, "SPRING10");
            var invoice = Wait.For(screen.Invoice);
            screen.Buy("123");
            Wait.For(screen.Confirmed);

            Assert.Equal(new[] { "SPRING10" }, invoice.SplitPromoCodes());
            Assert.Contains("\"SPRING10\"", host.BodyOf("POST /applications/7/teetimes/invoice"));
            Assert.DoesNotContain("SIDECART", host.BodyOf("POST /applications/7/teetimes/invoice"));
            var order = host.BodyOf("POST /rest/channel/5/customers/golfer@example.com/orders");
            Assert.Contains("\"PromotionalCodes\":[\"SPRING10\"]", order);
            Assert.Contains("\"PaymentOptionID\":31", order);
            Assert.Contains("\"CVVCode\":\"123\"", order);
            Assert.Equal(555, data.TeeTimeResult.ReservationID);
        }

        [Fact]
        public async Task CardIsAddedToTheWalletAndRemoved()
        {
            var host = new CheckoutHost();
            host.Answer("GET /rest/customers/golfer@example.com/wallet", "{\"CreditCards\":[]}");
            host.Answer("GET /rest/customers/golfer@example.com/wallet",
                "{\"CreditCards\":[{\"WalletOptionId\":44,\"Name\":\"Pat Lee\",\"Type\":\"Visa\",\"LastFour\":\"1111\",\"ExpirationMonth\":\"9\",\"ExpirationYear\":\"29\",\"Address\":\"1 Main St\",\"PostalCode\":\"30301\",\"CountryCode\":\"US\",\"IsDefault\":true}]}");
            host.Answer("GET /rest/customers/golfer@example.com/wallet", "{\"CreditCards\":[]}");
            host.Answer("POST /rest/customers/golfer@example.com/wallet", "");
            host.Answer("DELETE /rest/customers/golfer@example.com/wallet", "");
            var account = await host.SignedInAccountAsync();
            var screen = new WalletScreen();
            account.SetAccountPaymentPresenter(screen);
            var entry = new PaymentCardManager(null, host.Auth.Object)
            {
                CreditCardInformation = new CreditCardInformation { NameOnCard = "Pat Lee", CardNumber = "4111111111111111", ExpirationMonth = 9, ExpirationYear = 2029 }
            };

            screen.Save(entry.GetCreditCard(new CreditCardAddress { Address = "1 Main St", PostalCode = "30301", CountryCode = "US" }));
            var saved = Wait.For(screen.Saved);
            screen.Remove(saved);
            var removed = Wait.For(screen.Removed);

            var sent = host.BodyOf("POST /rest/customers/golfer@example.com/wallet");
            Assert.Contains("\"Type\":\"Visa\"", sent);
            Assert.Contains("\"ExpirationYear\":\"29\"", sent);
            Assert.Equal(44, saved.WalletOptionId);
            Assert.True(removed);
            Assert.Contains("\"WalletOptionId\":44", host.BodyOf("DELETE /rest/customers/golfer@example.com/wallet"));
            Assert.Empty(account.Wallet.CreditCards);
        }

        [Fact]
        public void ReservationIsCancelledWithAReason()
        {
            var host = new CheckoutHost();
            host.Answer("GET /rest/customers/golfer@example.com/reservations/555",
                "{\"ReservationID\":555,\"Status\":1,\"EligibleForCancellation\":true,\"Invoice\":{\"FacilityID\":101,\"PlayerCount\":2},\"Facility\":{\"ID\":101,\"Name\":\"Pine Links\",\"FacilityTags\":[]}}");
            host.Answer("GET /rest/channel/5/facilities/101/reviews", "{\"TotalReviewCount\":12,\"AverageRating\":4.5}");
            host.Answer("GET /rest/customers/cancellation/reasons", "[{\"CancellationReasonId\":3,\"Description\":\"Weather\"}]");
            host.Answer("PUT /rest/customers/golfer@example.com/reservation-details/555", "{\"Message\":\"Cancelled\"}");
            var manager = new ReservationHistoryManager(host.Auth.Object, host.Api, new CyleRaRateTagService(null), new VipAccountManager(host.Auth.Object, host.Api));
            var screen = new ReservationScreen();
            manager.ConfirmationDetailPresenter = screen;
            manager.ReservationAdjustorPresenter = screen;

            screen.Open(555);
            var detail = Wait.For(screen.Detail);
            screen.AskReasons();
            var reason = Wait.For(screen.Reasons)[0];
            screen.Change(555, 0, reason.CancellationReasonId.ToString(), "cancel");
            var change = Wait.For(screen.Adjusted);

            Assert.Equal(12, detail.FacilityReviewsCollection.TotalReviewCount);
            Assert.Equal("Cancelled", change.Message);
            Assert.Contains(host.Requests, r => r.Request == "PUT /rest/customers/golfer@example.com/reservation-details/555?cancellationreasonid=3");
            Assert.Contains("\"Players\":0", host.BodyOf("PUT /rest/customers/golfer@example.com/reservation-details/555"));
        }

        internal sealed class CheckoutScreen : ITeeTimeCheckoutPresenter
        {
            public readonly TaskCompletionSource<TeeTimeInvoice> Invoice = new TaskCompletionSource<TeeTimeInvoice>();
            public readonly TaskCompletionSource<bool> Confirmed = new TaskCompletionSource<bool>();
            public readonly TaskCompletionSource<string> Failed = new TaskCompletionSource<string>();

            public event EventHandler InitializeFinalCheckout;
            public event EventHandler<CheckoutInvoiceEventArgs> QueryCheckoutInvoice;
            public event EventHandler<TeeTimeProductPurchaseEventArgs> OnPurchase;

            public void Quote(int players, params string[] codes) => QueryCheckoutInvoice?.Invoke(this, new CheckoutInvoiceEventArgs(players, new List<string>(codes)));
            public void Buy(string cvv, bool vip = false) => OnPurchase?.Invoke(this, new TeeTimeProductPurchaseEventArgs(vip, false, null, cvv));

            public void OnQueryCheckoutInvoiceResult(TeeTimeInvoice invoice, bool isVipCheckout = false) => Invoice.TrySetResult(invoice);
            public void ContinueToConfirmation() => Confirmed.TrySetResult(true);
            public void OnException(Exception exception, string badPromoCode = "") => Failed.TrySetResult(badPromoCode + "|" + exception.GetType().Name);
            public void OnCheckoutPreconditionFail(CheckoutPrecondition precondition) => Failed.TrySetResult(precondition.ToString());
            public void OnPurchaseException(Exception e) => Failed.TrySetResult(e.Message);
            public void OnInitializeFinalCheckoutException(Exception e) => Failed.TrySetResult(e.Message);
            public void UpdateLoadingUi() { }
            public void UpdateActionUi() { }
            public void PresentSplitPaymentNotEnabled() { }
            public void PresentSplitPaymentOverlay() { }
            public void PresentDelayedPaymentDetails() { }
            public void PresentBayReservationDetails(int groupSizeLimit) { }
            public void PresentSCARedirect(string url) { }
            public void SendCustomerOptInElection() { }
        }

        internal sealed class WalletScreen : IAccountPaymentPresenter
        {
            public readonly TaskCompletionSource<CreditCardPaymentOption> Saved = new TaskCompletionSource<CreditCardPaymentOption>();
            public readonly TaskCompletionSource<bool> Removed = new TaskCompletionSource<bool>();

            public event EventHandler GetWallet;
            public event EventHandler QueryUpdateAccount;
            public event EventHandler<CreditCardPaymentOptionEventArgs> SaveCreditCard;
            public event EventHandler<CreditCardPaymentOptionEventArgs> RemovePaymentOption;
            public event EventHandler<CreditCardPaymentOptionEventArgs> SetPrimaryCreditCard;

            void IAccountPaymentPresenter.UpdateLoadingUi() { }
            void IAccountPaymentPresenter.UpdateUi() { }
            void IAccountPaymentPresenter.OnQueryAccountUpdated() { }
            void IAccountPaymentPresenter.OnSaveCreditCardResult(CreditCardPaymentOption result) => Saved.TrySetResult(result);
            void IAccountPaymentPresenter.OnSaveCreditCardException(Exception exception) => Saved.TrySetException(exception);
            void IAccountPaymentPresenter.OnRemovePaymentOptionResult(bool result) => Removed.TrySetResult(result);
            void IAccountPaymentPresenter.OnRemovePaymentOptionException(Exception exception) => Removed.TrySetException(exception);
            void IAccountPaymentPresenter.OnSetPrimaryCreditCardResult(bool result) { }
            void IAccountPaymentPresenter.OnSetPrimaryCreditCardException(Exception exception) { }

            public void Save(CreditCardPaymentOption card) => SaveCreditCard?.Invoke(this, new CreditCardPaymentOptionEventArgs(card));
            public void Remove(CreditCardPaymentOption card) => RemovePaymentOption?.Invoke(this, new CreditCardPaymentOptionEventArgs(card));
        }

        internal sealed class ReservationScreen : IReservationConfirmationDetailPresenter, IReservationAdjustorPresenter
        {
            public readonly TaskCompletionSource<ReservationConfirmationDetail> Detail = new TaskCompletionSource<ReservationConfirmationDetail>();
            public readonly TaskCompletionSource<IList<CancellationReason>> Reasons = new TaskCompletionSource<IList<CancellationReason>>();
            public readonly TaskCompletionSource<ReservationDetailChange> Adjusted = new TaskCompletionSource<ReservationDetailChange>();

            public event EventHandler<ReservationEventArgs> QueryReservationDetails;
            public event EventHandler GetCancellationReasons;
            public event EventHandler<AdjustReservationEventArgs> AdjustReservation;

            public void Open(long reservationId, bool sanitized = false) => QueryReservationDetails?.Invoke(this, new ReservationEventArgs(reservationId, sanitized));
            public void AskReasons() => GetCancellationReasons?.Invoke(this, EventArgs.Empty);
            public void Change(long reservationId, int players, string reasonId, string message) => AdjustReservation?.Invoke(this, new AdjustReservationEventArgs(reservationId, players, reasonId, message));

            public void OnReservation(ReservationConfirmationDetail details) => Detail.TrySetResult(details);
            public void OnGetCancellationReasonsResult(IList<CancellationReason> reasons) => Reasons.TrySetResult(reasons);
            public void OnAdjustReservationResult(ReservationDetailChange detailChange, int playerCount) => Adjusted.TrySetResult(detailChange);
            public void OnException(Exception e)
            {
                Detail.TrySetException(e);
                Reasons.TrySetException(e);
                Adjusted.TrySetException(e);
            }
            public void OnNotAuthenticated() => Detail.TrySetException(new InvalidOperationException("not signed in"));
            public void UpdateLoadingUi() { }
        }
    }
}
