/*
 * Holds an invite row for a reservation detail list. It binds no data and only wraps the inflated
 * view.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class ReservationHistoryDetailInviteViewHolder : RecyclerView.ViewHolder
    {
        public ReservationHistoryDetailInviteViewHolder(View view) : base(view)
        {
        }
    }
}
