using System.Collections.Generic;

namespace CyleRa.Checkout.Service.CancellationWorkflow
{
    /// <summary>
    /// Display text of the reservation cancellation screens.
    /// </summary>
    public class CancellationRequestCopy
    {
        public string Title { get; set; } = "Cancel Reservation";
        public string Header { get; set; } = "Cancel your reservation";
        public string Subheader { get; set; } = "Select the number of golfers to cancel and a reason.";
        public string DetailsTitle { get; set; } = "Reservation Details";
        public string DetailsConfirmationText { get; set; } = "Confirmation #{0}";
        public string DateLabel { get; set; } = "Date";
        public string TimeLabel { get; set; } = "Time";
        public string ReasonLabel { get; set; } = "Reason";
        public string DateFormat { get; set; } = "ddd, MMM d, yyyy";
        public string TimeFormat { get; set; } = "h:mm tt";
        public string GolfersCancelledLabel { get; set; } = "Golfers Cancelled";
        public string PlayersSelectLabel { get; set; } = "How many golfers are you cancelling?";
        public string PlayersSelectDropDownDefault { get; set; } = "Select golfers";
        public string ReasonForCancellationLabel { get; set; } = "Reason for cancellation";
        public string ReasonForCancellationDropDownDefault { get; set; } = "Select a reason";
        public string RefundDetailsTitle { get; set; } = "Refund Details";
        public string RefundDetailsText { get; set; } = "Refunds go back to the way you paid.";
        public string LoyaltyPointsFormat { get; set; } = "{0:0} points";
        public string TeeTimeProtectionCredits { get; set; } = "Tee Time Protection Credits";
        public bool ShowTeeTimeCredits { get; set; }
        public string LearnMore { get; set; } = "Learn More";
        public string Close { get; set; } = "Close";
        public string ContinueToCancellationButton { get; set; } = "Continue";
        public string ConfirmCancellationButton { get; set; } = "Confirm Cancellation";
        public string ReturnToReservationsButton { get; set; } = "Return to Reservations";

        public Dictionary<string, int> GolfersCancelledOptions { get; set; } = new Dictionary<string, int>
        {
            { "1 golfer", 1 },
            { "2 golfers", 2 },
            { "3 golfers", 3 },
            { "4 golfers", 4 }
        };

        public DistributionCopy DistributionCopy { get; set; } = new DistributionCopy();
        public StatusToastCopy SuccessStatusToast { get; set; } = new StatusToastCopy { Title = "Reservation cancelled", Text = "Your reservation has been cancelled.", LinkText = "View reservations" };
        public StatusToastCopy WarningStatusToast { get; set; } = new StatusToastCopy { Title = "Not eligible for cancellation", Text = "This reservation can no longer be cancelled online.", LinkText = "Contact the course" };
        public StatusToastCopy InfoStatusToast { get; set; } = new StatusToastCopy { Title = "Cancellation requested", Text = "Your request is being processed.", LinkText = "Learn more" };
        public LanreDorCopy LanreDorCopy { get; set; } = new LanreDorCopy();
    }

    public class DistributionCopy
    {
        public string Refund { get; set; } = "Refund";
        public string CreditDebitCard { get; set; } = "Credit/Debit Card";
        public string GiftCard { get; set; } = "Gift Card";
        public string PayPal { get; set; } = "PayPal";
        public string AccountCredits { get; set; } = "Account Credit";
        public string AccountCreditsRefundSubtextPreSubmit { get; set; } = "Your account credit balance is {0}.";
        public string AccountCreditsRefundSubtextPostSubmit { get; set; } = "Your account credit balance is now {0}.";
        public string LanreDorPoints { get; set; } = "LanreDor Points";
        public string LanreDorPointsRefundSubtextPostSubmit { get; set; } = "Your points balance is now {0}.";
    }

    public class StatusToastCopy
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string LinkText { get; set; }
    }

    public class LanreDorCopy
    {
        public string HeaderText { get; set; } = "Cancel with confidence";
        public string SubheaderText { get; set; } = "Members get cancellation protection on their bookings.";
        public string ButtonText { get; set; } = "Learn More";
    }
}
