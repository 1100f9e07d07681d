/*
 * Implements ITeeTimeVipPurchaseView over a row of three labels; each write-only property sets the
 * text of one label, and the holder keeps no copy of the values, so they cannot be read back.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service.Views;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class TeeTimeVipPurchaseViewHolder : RecyclerView.ViewHolder, ITeeTimeVipPurchaseView
    {
        private readonly TextView vipDetailView;
        private readonly TextView purchaseTextView;
        private readonly TextView purchaseDateView;

        public TeeTimeVipPurchaseViewHolder(View view) : base(view)
        {
            vipDetailView = view.FindViewById<TextView>(Resource.Id.vip_text);
            purchaseTextView = view.FindViewById<TextView>(Resource.Id.purchase_text);
            purchaseDateView = view.FindViewById<TextView>(Resource.Id.purchase_date);
        }

        public string VipDetail { set => vipDetailView.Text = value; }
        public string PurchaseText { set => purchaseTextView.Text = value; }
        public string PurchaseDate { set => purchaseDateView.Text = value; }
    }
}
