/*
 * Static helpers fill reservation detail views from a ReservationConfirmation: the confirmation
 * number, fixed copy text, cancel and modify texts, and a paid-with card label. GetPaidInfoText
 * looks for a card only when an amount is due now. It first tries the first confirmation payment
 * detail, and then falls back to the first credit card entry among the secondary payments.
 */
using System.Collections.Generic;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Checkout.Model.PayDetail;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Views;

namespace CyleRa.Checkout.Service.Util
{
    public static class ReservationDetailUiUtil
    {
        /// <summary>
        /// Set Confirmation Number text
        /// </summary>
        public static void SetConfirmationText(IReservationConfirmationView view, ReservationConfirmation data, GolfRange golfRange)
        {
            // A null data sets the number to null instead of throwing.
            view.ConfirmationNumber = data?.ReservationID.ToString();
        }

        public static void SetHistoryItemUiMasterPass(IReservationHistoryMasterPass view)
        {
            view.MasterPassCopy = ReservationHistoryDetailResource.MasterPassCopy;
        }

        /// <summary>
        /// Set Cancel/Modify view
        /// </summary>
        public static void SetCancelModifyView(IReservationCancelModifyView view, ReservationConfirmation data)
        {
            // data must not be null. Invoice is read only when the reservation is normal, because
            // the && stops at the first false.
            var eligible = data.EligibleForCancellation;
            var cancelled = data.Status == ReservationStatus.Cancelled;
            var normal = eligible && !cancelled;
            var hasMultipleGolfer = normal && data.Invoice.PlayerCount > 1;

            // Cancelled takes precedence over ineligible for the message, and a normal reservation
            // shows no message.
            var msg = string.Empty;
            if (cancelled)
                msg = ReservationHistoryDetailResource.ReservationIsCancelled;
            else if (!eligible)
                msg = ReservationHistoryDetailResource.UnmodifiableReservation;

            view.MessageText = msg;
            // Modify appears only for normal reservations with more than one player. For example,
            // an eligible, uncancelled booking for one player shows Cancel but no Modify.
            view.ModifyText = hasMultipleGolfer ? ReservationHistoryDetailResource.ModifyAction : string.Empty;
            view.CancelText = normal ? ReservationHistoryDetailResource.RequestToCancelAction : string.Empty;
        }

        /// <summary>
        /// Set Paid Label
        /// </summary>
        public static void SetPaidSubTextStart(TeeTimeCheckoutInvoicePaymentBill invoiceBill, ReservationConfirmation confirmation, IList<IAmountCharged> secondaryPayments, ILabelPriceView view)
        {
            view.SubTextStart = GetPaidInfoText(invoiceBill, confirmation, secondaryPayments);
        }

        /// <summary>
        /// Get Paid Info Text
        /// </summary>
        public static string GetPaidInfoText(TeeTimeCheckoutInvoicePaymentBill invoiceBill,
            ReservationConfirmation confirmation, IList<IAmountCharged> secondaryPayments, string separator = " ")
        {
            // Eg. "VISA BC XXXX1234"
            var cardText = string.Empty;

            // A null bill, or a DueNow of zero or less, returns an empty string.
            if (invoiceBill?.DueNow > default(decimal))
            {
                var paymentDetails = confirmation?.PaymentDetails ?? new PaymentDetail[0];
                CreditCardPaymentDetail creditCardPaymentDetail = null;
                // Only the first payment detail is examined, because the loop breaks at once. If
                // its CreditCardPayment is null, the secondary payments are tried.
                foreach (var paymentDetail in paymentDetails)
                {
                    creditCardPaymentDetail = paymentDetail.CreditCardPayment;
                    break;
                }

                if (creditCardPaymentDetail == null && secondaryPayments?.Count > 0)
                {
                    foreach (var secondaryPayment in secondaryPayments)
                    {
                        // Secondary payments are IAmountCharged values, and the first one that is
                        // a CreditCardPaymentDetail is used.
                        if ((secondaryPayment is CreditCardPaymentDetail))
                        {
                            creditCardPaymentDetail = (secondaryPayment) as CreditCardPaymentDetail;
                            break;
                        }
                    }
                }

                if (creditCardPaymentDetail != null)
                {
                    var cardType = creditCardPaymentDetail.CreditCardType;
                    var lastFourDigit = creditCardPaymentDetail.LastFour;
                    // For example, a card type of VISA and a LastFour of 1234 with the default
                    // separator give "VISA 1234".
                    cardText = cardType + separator + lastFourDigit;
                }
            }

            return cardText;
        }
    }
}
