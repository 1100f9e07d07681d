/*
 * Extension methods that write reservation-detail values into a Bundle under fixed keys. Each
 * key's value equals its own field name through nameof. Each method returns the same bundle so
 * calls can chain, as in new Bundle().PutReservationId(42).PutTriggerPayCheckIn(true).
 */
using Android.OS;

namespace CyleRa.Checkout.Droid
{
    public static class ReservationDetailBundle
    {
        public static readonly string ReservationIdKey = nameof(ReservationIdKey);
        public static readonly string IsSanitizedReservationKey = nameof(IsSanitizedReservationKey);
        public static readonly string TriggerPayCheckInKey = nameof(TriggerPayCheckInKey);
        
        public static Bundle PutReservationId(this Bundle bundle, long reservationId)
        {
            bundle.PutLong(ReservationIdKey, reservationId);
            return bundle;
        }
        
        public static Bundle PutIsSanitizedReservation(this Bundle bundle, bool isSanitizedReservation)
        {
            bundle.PutBoolean(IsSanitizedReservationKey, isSanitizedReservation);
            return bundle;
        }
        
        public static Bundle PutTriggerPayCheckIn(this Bundle bundle, bool triggerPayCheckIn)
        {
            bundle.PutBoolean(TriggerPayCheckInKey, triggerPayCheckIn);
            return bundle;
        }
    }
}
