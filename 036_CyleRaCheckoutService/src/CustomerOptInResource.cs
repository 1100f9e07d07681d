using System;

namespace CyleRa.Checkout.Service
{
    /// <summary>
    /// Resource for API POST: CustomerOptIn clients
    /// </summary>
    public static class CustomerOptInResource
    {
        /// <summary>
        /// Source sent with the opt-in request.
        /// </summary>
        public static String Source = "115";
        /// <summary>
        /// SourceType as to where the user is going to be opting in to the marketing channel.
        /// </summary>
        public static String SourceType = "115_Booking";
        /// <summary>
        /// Which Business Unit is currently being used.
        /// </summary>
        public static Int32 BusinessUnitID = 1;
    }
}
