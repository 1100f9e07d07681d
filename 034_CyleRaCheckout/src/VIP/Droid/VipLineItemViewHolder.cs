/*
 * Line item holder with a label, a right-side value, an optional details line and an optional
 * image. The decoration methods restyle the label and value together in colour, text size and
 * typeface. ResetUi runs at construction and on every recycle: it clears the text, hides the
 * details and image, and reapplies the default style. As a result, an accent style lasts only
 * until the holder is reused.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using CyleRa.Checkout.Droid;

namespace CyleRa.Checkout.VIP.Droid
{
    public class VipLineItemViewHolder : BaseVipViewHolder
    {
        public TextView Label { get; private set; }
        // Sometimes we may want a right-side value instead of separate label-details
        public TextView Value { get; private set; }
        public TextView Details { get; private set; }
        public ImageView ImageView { get; private set; }

        public VipLineItemViewHolder(View itemView) : base(itemView)
        {
            Label = itemView.FindViewById<TextView>(Resource.Id.labelTextView);
            Value = itemView.FindViewById<TextView>(Resource.Id.valueTextView);
            Details = itemView.FindViewById<TextView>(Resource.Id.detailsTextView);

            ImageView = itemView.FindViewById<ImageView>(Resource.Id.imageView);

            ResetUi();
        }

        public override void PrepareForReuse()
        {
            base.PrepareForReuse();

            ResetUi();
        }

        /// <summary>
        /// GetDimension returns pixels, so the value is divided by the display density before being
        /// applied as Sp. For example, a 16dp dimension at density 2.0 gives 32 px, and the text is
        /// set to 16 sp.
        /// </summary>
        void SetDecoration(Color color, int textSizeId, TypefaceStyle typeface)
        {
            float pixelToDensityRatio = ItemView.Resources.DisplayMetrics.Density;
            float textSize = ItemView.Resources.GetDimension(textSizeId) / pixelToDensityRatio;

            Label.SetTextColor(color);
            Label.SetTextSize(Android.Util.ComplexUnitType.Sp, textSize);
            Label.SetTypeface(null, typeface);

            Value.SetTextColor(color);
            Value.SetTextSize(Android.Util.ComplexUnitType.Sp, textSize);
            Value.SetTypeface(null, typeface);
        }

        public void SetDefaultDecoration()
        {
            var color = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.primaryTextColor));
            SetDecoration(color, Resource.Dimension.lineItemTextSize, TypefaceStyle.Normal);
        }

        public void SetPrimaryAccentDecoration()
        {
            var color = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.highlightTextColor));
            SetDecoration(color, Resource.Dimension.lineItemTextSizeLarge, TypefaceStyle.Bold);
        }

        public void SetRedAccentDecoration()
        {
            var color = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.red_control_normal));
            SetDecoration(color, Resource.Dimension.lineItemTextSize, TypefaceStyle.Normal);
        }

        public void SetBlueAccentDecoration()
        {
            // This accent parses a hex string from the checkout flow resources instead of a colour
            // resource. Color.ParseColor throws if the string is not a valid colour.
            var color = Color.ParseColor(Service.TeeTimeCheckoutFlowResource.LoyaltyGPBlueHexColor);
            SetDecoration(color, Resource.Dimension.lineItemTextSize, TypefaceStyle.Normal);
        }

        public void SetSmallTextDecoration()
        {
            var color = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.secondaryTextColor));
            SetDecoration(color, Resource.Dimension.lineItemTextSizeSmall, TypefaceStyle.Normal);
        }

        void ResetUi()
        {
            Label.Text = null;
            Value.Text = null;
            Details.Text = null;

            Details.Visibility = ViewStates.Gone;
            ImageView.Visibility = ViewStates.Gone;

            // The default decoration is reapplied here so accent colours from a previous bind do
            // not carry over to the next row.
            SetDefaultDecoration();
        }
    }
}
