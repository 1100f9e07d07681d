using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    /// <summary>
    /// The policies of a reservation as one text with links.
    /// </summary>
    public class ReservationPoliciesTextViewHolder : RecyclerView.ViewHolder
    {
        private readonly TextView PoliciesView;

        public ReservationPoliciesTextViewHolder(View view) : base(view)
        {
            PoliciesView = view as TextView;
        }

        public Color LinkTextColor
        {
            set => PoliciesView.SetLinkTextColor(value);
        }
    }
}
