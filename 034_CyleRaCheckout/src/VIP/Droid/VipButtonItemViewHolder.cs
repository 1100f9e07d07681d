using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Droid;

namespace CyleRa.Checkout.VIP.Droid
{
    /// <summary>
    /// Full-width action cell; a tap reaches the adapter through OnClick with the row position.
    /// </summary>
    public class VipButtonItemViewHolder : BaseVipViewHolder
    {
        public TextView StaticLabel { get; private set; }

        public VipButtonItemViewHolder(View itemView) : base(itemView)
        {
            StaticLabel = itemView.FindViewById<TextView>(Resource.Id.vip_button_label);
        }
    }
}
