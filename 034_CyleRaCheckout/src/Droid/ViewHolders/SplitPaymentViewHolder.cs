/*
 * Caches the split-payment row's icon, label, more-info action and switch for the adapter, and
 * tints the more-info text once at construction.
 */
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using AndroidX.Core.Content;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class SplitPaymentViewHolder : RecyclerView.ViewHolder
    {
        public readonly ImageView IconImageView;
        public readonly TextView MainLabel;
        public readonly TextView SplitPaymentOverlayAction;
        public readonly SwitchCompat SplitPaymentSwitch;

        public SplitPaymentViewHolder(View view) : base(view)
        {
            IconImageView = view.FindViewById<ImageView>(Resource.Id.iconImageView);
            MainLabel = view.FindViewById<TextView>(Resource.Id.mainLabel);
            SplitPaymentOverlayAction = view.FindViewById<TextView>(Resource.Id.moreInfoAction);
            SplitPaymentSwitch = view.FindViewById<SwitchCompat>(Resource.Id.splitPaymentSwitch);

            // ContextCompat.GetColor resolves the resource to a packed ARGB int, wrapped here as a
            // Color for SetTextColor.
            var color = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.control_normal));
            SplitPaymentOverlayAction.SetTextColor(color);
        }
    }

}
