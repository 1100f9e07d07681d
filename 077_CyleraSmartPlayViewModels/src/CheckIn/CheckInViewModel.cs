/*
 * Builds the check-in confirmation screen as a list of IPayCheckInItem rows from the reservation
 * detail that the view manager holds. Load starts LoadAsync on a thread-pool task. LoadAsync sets
 * the busy state and builds a header row, a reservation row, and optional loyalty, what's-next and
 * ad rows. It then passes them to RefreshUi on the main thread. UI callbacks go through
 * InvokeActionOnMainThread. Dispose clears the view manager, so the null-conditional calls after
 * it do nothing. Any failure during loading goes to Error, which clears the busy state and shows a
 * generic message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;
using Cylera.Smart.Play.ViewModels.Utils;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.PayDetail;

namespace Cylera.Smart.Play.ViewModels.CheckIn
{
    public class CheckInViewModel : IDisposable
    {
        protected ICheckInViewManager viewManager;

        public SmartPlayReservationDetail ReservationDetail => viewManager?.ReservationDetail;

        public OrderDetailsResponse OrderDetails => ReservationDetail?.PayAndCheckInOrderDetails;

        public OrderDetailsResponse ProductDetails => ReservationDetail?.ProductOrderDetails;

        /// <summary>
        /// A null reservation makes the lifted comparison false, so this is true only when
        /// DueAtCourseTotal is above zero.
        /// </summary>
        public virtual bool IsPayAndCheckIn => ReservationDetail?.DueAtCourseTotal > default(decimal);

        /// <summary>
        /// A product purchase is detected only by ProductOrderDetails being present; its item count
        /// is checked later.
        /// </summary>
        public virtual bool DidPurchaseProduct => ReservationDetail?.ProductOrderDetails != null;

        public CheckInViewModel(ICheckInViewManager viewManager)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
        }

        /// <summary>
        /// The task is not awaited, so the caller returns at once, and LoadAsync must catch its own
        /// exceptions.
        /// </summary>
        public virtual void Load()
        {
            Task.Run(LoadAsync);
        }

        public virtual void Dispose()
        {
            viewManager = null;
        }

        /// <summary>
        /// Busy is set first. On success and on failure alike, IsBusy(false) runs after the
        /// try/catch; on failure Error has already cleared it once.
        /// </summary>
        protected virtual async Task LoadAsync()
        {
            IsBusy(true);
            try
            {
                // A missing reservation becomes a plain exception so the catch block reports it
                // through Error.
                if (ReservationDetail == null)
                {
                    throw new Exception();
                }

                var items = new List<IPayCheckInItem>();

                items.Add(new PayCheckInHeaderItem { Title = (IsPayAndCheckIn || DidPurchaseProduct) ? CommonText.CheckInThanksPayCheckIn : CommonText.CheckInThanksPrePaidCheckIn });

                // Pay-and-check-in shows the booking's counts, for example 2 of 4, and a missing
                // BookingInfo gives 0. A prepaid reservation uses ReservationPlayerCount for both
                // counts, for example 3 of 3.
                var checkedIn = IsPayAndCheckIn ? ReservationDetail.BookingInfo?.NumberOfPlayersCheckedIn ?? 0 : ReservationDetail.ReservationPlayerCount;
                var totalPlayerAllowed = IsPayAndCheckIn ? ReservationDetail.BookingInfo?.TotalNumberOfPlayers ?? 0 : ReservationDetail.ReservationPlayerCount;

                var paymentTypeData = GetPayCheckInPaymentOptionItem();

                // Pay-and-check-in shows the order grand total. Otherwise the online summary total
                // is formatted in the reservation currency.
                var totalCost = IsPayAndCheckIn ? OrderDetails.GrandTotal.ToString() : new Money(ReservationDetail.DueOnlineSummary.Summary.Total, ReservationDetail.CurrencyCode).ToString();

                // The plural suffix is added only when more than one player is checked in: 1 gives
                // "", 2 gives "s", and 0 also stays singular.
                var golfersCheckedInText = string.Format(CommonText.CheckInSubTitleCheckedInAvaliableSlots, checkedIn, checkedIn > 1 ? "s" : string.Empty, totalPlayerAllowed);

                // The order number replaces the reservation confirmation number only for
                // pay-and-check-in with a non-blank order number. PaidText switches to "paid at
                // booking" only for a prepaid reservation with a product.
                var reservation = new CheckInConfirmationReservationItem
                {
                    ConfirmationNumberFormatted = CommonText.ConfirmationNumberTitle + (IsPayAndCheckIn && !string.IsNullOrWhiteSpace(OrderDetails?.OrderNumber) ? OrderDetails.OrderNumber : ReservationDetail.ConfirmationNumber),
                    FacilityName = ReservationDetail.FacilityName,
                    DateTimeString = ReservationDetail.FormattedTeeTimeDateTime,
                    GolfersCheckedInText = golfersCheckedInText,
                    PaymentInfo = paymentTypeData.Count > 0 ? paymentTypeData[0] : string.Empty,
                    AmountPaid = totalCost,
                    PaidText = (IsPayAndCheckIn || !DidPurchaseProduct) ? CommonText.CheckInPaid : CommonText.CheckInPaidAtBooking,
                    AtFrontDeskText = CommonText.PayCheckInAtDeskText,
                };

                // The product block needs at least one item. paymentTypeData is overwritten with
                // the product order's payments, and item lines are separated by a blank line.
                if (DidPurchaseProduct && ProductDetails.Items?.Count > 0)
                {
                    reservation.HasProduct = true;
                    reservation.ProductConfirmationNumberFormatted = CommonText.ConfirmationNumberTitle + ProductDetails.OrderNumber;
                    reservation.ProductItems = string.Join("\n\n", ProductDetails.Items.Select((productItem) => string.Format(CommonText.ProductLineItemTemplate, productItem.ProductName, productItem.Quantity)));
                    paymentTypeData = GetPaymentInfo(ProductDetails);
                    reservation.ProductPaymentInfo = paymentTypeData.Count > 0 ? paymentTypeData[0] : string.Empty;
                    reservation.ProductAmountPaid = ProductDetails.GrandTotal.ToString();
                }
                else if (ReservationDetail?.ProductError == true)
                {
                    Error(this, new Exception(CommonText.ErrorConfirmationProductText));
                }
                items.Add(reservation);

                if (CommonText.CheckInLoyaltyEnabled)
                {
                    var loyaltyPointsEarned = ReservationDetail?.PayAndCheckInOrderDetails?.LoyaltyPointsEarned;
                    // For pay-and-check-in, the earned total fills both the base and the
                    // promotional fields. Otherwise the reservation's own loyalty data is used
                    // when HigherEarnablePoints is above zero.
                    if (IsPayAndCheckIn && loyaltyPointsEarned?.TotalPointsEarned > default(decimal))
                    {
                        items.Add(new LoyaltyPointsItem
                        {
                            Loyalty = new Loyalty
                            {
                                TotalBaseEarnablePoints = loyaltyPointsEarned.TotalPointsEarned,
                                TotalPromotionalEarnablePoints = loyaltyPointsEarned.TotalPointsEarned
                            }
                        });
                    }
                    else if (ReservationDetail?.Loyalty?.HigherEarnablePoints > default(decimal))
                    {
                        items.Add(new LoyaltyPointsItem
                        {
                            Loyalty = ReservationDetail.Loyalty
                        });
                    }
                }

                // The actions read ReservationDetail when they are tapped, not when the row is
                // built.
                var whatsNext = new WhatsNextNotesItem
                {
                    MainNote = ReservationDetail.FacilityNotes,
                    ProductNote = DidPurchaseProduct ? CommonText.ConfirmationWhatsNextProductNoteText : string.Empty,
                    CourseNote = string.Format(CommonText.ConfirmationWhatsNextCourseText, ReservationDetail.FacilityName),
                    CourseAction = () => OpenFacilityDetails(ReservationDetail.FacilityId),
                    CompeteAction = () => OpenCompete(CommonText.ConfirmationWhatsNextCompeteUrl),
                };

                if (whatsNext.IsValid())
                {
                    items.Add(whatsNext);
                }

                // ShowAd is called on the worker thread without marshalling. A null manager means
                // no ad.
                if (viewManager?.ShowAd() ?? false)
                {
                    items.Add(new ConfirmationAdItem());
                }

                // The manager is read again inside the lambda, in case it was disposed before the
                // main thread runs it.
                viewManager.InvokeActionOnMainThread(() => viewManager?.RefreshUi(CommonText.CheckInConfirmationTitle, items));

            }
            catch (Exception e)
            {
                Error(this, e);
            }
            IsBusy(false);
        }

        /// <summary>
        /// A blank or null URL is ignored and nothing is opened.
        /// </summary>
        protected virtual void OpenCompete(string url)
        {
            if (!string.IsNullOrWhiteSpace(url))
            {
                InvokeActionOnMainThread(() => {
                    viewManager?.OpenCompeteLink(url);
                });
            }
        }

        protected virtual void OpenFacilityDetails(long facilityId) => InvokeActionOnMainThread(() => {
            viewManager?.OpenFacilityDetails(facilityId);
        });

        protected virtual void InvokeActionOnMainThread(Action action)
        {
            viewManager?.InvokeActionOnMainThread(action);
        }

        /// <summary>
        /// Pay-and-check-in returns every readable card line from the order, and the caller shows
        /// the first. A prepaid reservation scans PaymentDetails and returns only the first
        /// credit-card entry; non-card entries are skipped and the result is an empty list when
        /// there is no card.
        /// </summary>
        protected virtual IList<string> GetPayCheckInPaymentOptionItem()
        {
            // Analyze payment details. Get only the first payment information
            if (IsPayAndCheckIn)
            {
                return GetPaymentInfo(OrderDetails);
            }
            else
            {
                if (ReservationDetail?.PaymentDetails?.Length > 0)
                {
                    foreach (var paymentDetail in ReservationDetail.PaymentDetails)
                    {
                        if (paymentDetail.CreditCardPayment != null)
                        {
                            // A blank card type falls back to the label "Card".
                            var paymentType = string.IsNullOrWhiteSpace(paymentDetail.CreditCardPayment.CreditCardType) ? "Card" : paymentDetail.CreditCardPayment.CreditCardType;
                            var paymentLastFour = paymentDetail.CreditCardPayment.LastFour;
                            return new List<string> { $"{paymentType} {paymentLastFour}" };
                        }
                    }
                }
                return new List<string>();
            }
        }

        /// <summary>
        /// Each payment item is mapped through GetCardInfo and null results are dropped. A null
        /// anywhere in the chain gives an empty list.
        /// </summary>
        protected virtual IList<string> GetPaymentInfo(OrderDetailsResponse response) => response?.Payment?.PaymentItems?.Select(GetCardInfo)?.Where(x => x != null)?.ToList() ?? new List<string>();

        protected virtual string GetCardInfo(PaymentItem pi)
        {
            try
            {
                var creditCard = pi?.CreditCard;
                var paymentType = string.IsNullOrWhiteSpace(creditCard?.Type?.Name) ? "Card" : creditCard.Type.Name;
                // Takes the last four characters, for example "4111111111111111" gives "1111". A
                // number shorter than four characters throws, is caught, and the item is returned
                // as null and later dropped.
                var paymentLastFour = creditCard?.Number?.Substring(creditCard.Number.Length - 4);
                return $"{paymentType} {paymentLastFour}";
            }
            catch
            {
                // skip
            }
            return null;
        }

        /// <summary>
        /// The manager is null-checked both when the call is queued and when it runs on the main
        /// thread.
        /// </summary>
        protected virtual void IsBusy(bool busy)
        {
            viewManager?.InvokeActionOnMainThread(() => {
                viewManager?.IsBusy(this, busy);
            });
        }

        /// <summary>
        /// Always shows CommonText.ErrorUnknown with dismiss false, and passes the exception only
        /// as data.
        /// </summary>
        protected virtual void Error(object sender, Exception e)
        {
            IsBusy(false);
            viewManager?.InvokeActionOnMainThread(() => viewManager?.OnError(CommonText.ErrorUnknown, e, false));
        }
    }
}
