using System;
using Android.App;
using Android.Content;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Droid.Util
{
    /// <summary>
    /// Shares a tee time through the device's share sheet, as subject and HTML body.
    /// </summary>
    public static class ShareUtil
    {
        /// <summary>
        /// A booked tee time.
        /// </summary>
        public static void ShareTeeTime(Activity activity, ReservationConfirmation reservation, string facilityName)
            => Share(activity, ReservationHistoryDetailResource.ShareMessage(reservation, facilityName));

        /// <summary>
        /// A tee time on offer, with its link.
        /// </summary>
        public static void ShareTeeTime(Activity activity, TeeTimeInvoice invoice, string facilityName)
            => Share(activity, TeeTimeCheckoutFlowResource.TeeTimeShareMessage(invoice, facilityName));

        static void Share(Activity activity, Tuple<string, string> message)
        {
            var intent = new Intent(Intent.ActionSend);
            intent.SetType("text/html");
            intent.PutExtra(Intent.ExtraSubject, message.Item1);
            intent.PutExtra(Intent.ExtraText, message.Item2);
            activity.StartActivity(Intent.CreateChooser(intent, TeeTimeCheckoutFlowResource.Share));
        }
    }
}
