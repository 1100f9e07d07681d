/*
 * Holds preformatted text for a check-in confirmation entry as plain strings. The Product-prefixed
 * values are set independently of HasProduct, and nothing here ties them together.
 */
namespace Cylera.Smart.Play.ViewModels.PayAndCheckIn
{
    public class CheckInConfirmationReservationItem : IPayCheckInItem
    {
        public string ConfirmationNumberFormatted { get; set; }

        public string FacilityName { get; set; }

        public string DateTimeString { get; set; }

        public string GolfersCheckedInText { get; set; }

        public string PaymentInfo { get; set; }

        public string AmountPaid { get; set; }

        public string PaidText { get; set; }

        public string AtFrontDeskText { get; set; }

        //Product Info

        public bool HasProduct { get; set; }

        public string ProductConfirmationNumberFormatted { get; set; }

        public string ProductPaymentInfo { get; set; }

        public string ProductAmountPaid { get; set; }

        public string ProductItems { get; set; }
    }
}
