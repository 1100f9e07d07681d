/*
 * Single-action text row whose MasterPassCopy setter forwards the text to the inherited ActionText
 * property.
 */
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Service.Views;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class ReservationDetailMasterPassViewHolder : SingleActionViewHolder<TextView>, IReservationHistoryMasterPass
    {
        public ReservationDetailMasterPassViewHolder(TextView view) : base(view)
        {
        }

        public string MasterPassCopy { set => ActionText = value; }
    }
}
