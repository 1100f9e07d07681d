/*
 * Holder for a saved card row showing a label, card type, last four digits and expiration. The
 * constructor runs PrepareForReuse, so new and recycled holders both start with empty text and the
 * default label colour.
 */
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Android.Graphics;
using CyleRa.Checkout.Droid;

namespace CyleRa.Checkout.VIP.Droid
{
    public class VipPaymentOptionViewHolder : BaseVipViewHolder
    {
        public TextView Label { get; private set; }
        public TextView CardType { get; private set; }
        public TextView LastFour { get; private set; }
        public TextView Expiration { get; private set; }

        public VipPaymentOptionViewHolder(View itemView) : base(itemView)
        {
            Label = itemView.FindViewById<TextView>(Resource.Id.labelTextView);
            CardType = itemView.FindViewById<TextView>(Resource.Id.creditCardTypeLabel);
            LastFour = itemView.FindViewById<TextView>(Resource.Id.creditCardLastFourLabel);
            Expiration = itemView.FindViewById<TextView>(Resource.Id.creditCardExpirationLabel);

            PrepareForReuse();
        }

        public override void PrepareForReuse()
        {
            base.PrepareForReuse();

            Label.Text = null;
            CardType.Text = null;
            LastFour.Text = null;
            Expiration.Text = null;

            SetAlternateDecoration(false);
        }

        public void SetAlternateDecoration(bool flag)
        {
            var defaultColor = new Color(ContextCompat.GetColor(ItemView.Context, CyleRa.Checkout.Droid.Resource.Color.primaryTextColor));
            var warningColor = new Color(ContextCompat.GetColor(ItemView.Context, Resource.Color.warningTextColor));
            // Only the label changes colour. True selects the warning colour, and the card detail
            // views keep their layout colours.
            Label.SetTextColor(flag ? warningColor : defaultColor);
        }
    }
}
