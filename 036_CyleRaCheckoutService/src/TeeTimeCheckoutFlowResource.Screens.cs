namespace CyleRa.Checkout.Service
{
    /// <summary>
    /// Texts the Android checkout screens read.
    /// </summary>
    public static partial class TeeTimeCheckoutFlowResource
    {
        // Loyalty points row
        public static string LoyaltyEarnedText = "Points earned";
        public static string LoyaltyDetailsEarnText = "Points you earn";
    }
}
