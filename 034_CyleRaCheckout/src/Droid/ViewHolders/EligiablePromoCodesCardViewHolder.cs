/*
 * Binds a promo-code card: the title, HTML body and button label come from a
 * CheckoutEligiblePromoCodesCardView model, and a tap anywhere on the card runs that model's
 * ItemClick. Views are looked up on each access, and SetUi can run many times as the RecyclerView
 * reuses the holder.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Model.RedeemPromoCodes;
using Cylera.Mobile.Services.Common.Droid.Util;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class EligiablePromoCodesCardViewHolder: RecyclerView.ViewHolder
    {
        /// <summary>
        /// Keeps the exact delegate that was attached, because -= only removes the same instance;
        /// without it, a reused holder would stack handlers and one tap would call several models.
        /// </summary>
        protected EventHandler cardViewClicked;

        protected TextView Title => ItemView.FindViewById<TextView>(Resource.Id.promo_card_view_title_TextView);

        protected TextView Body => ItemView.FindViewById<TextView>(Resource.Id.promo_card_view_body_TextView);

        protected TextView Button => ItemView.FindViewById<TextView>(Resource.Id.promo_card_view_button_TextView);

        protected CardView CardView => ItemView.FindViewById<CardView>(Resource.Id.promo_card_view);

        public EligiablePromoCodesCardViewHolder(View view) : base(view)
        {
        }

        public virtual void SetUi(CheckoutEligiblePromoCodesCardView checkoutEligiablePromoCodesCardView)
        {
            Title.Text = checkoutEligiablePromoCodesCardView.Title;
            // The body text is parsed as HTML into a styled span rather than shown as raw markup.
            Body.TextFormatted = HtmlUtil.CreateHtmlSpan(checkoutEligiablePromoCodesCardView.Body);
            Button.Text = checkoutEligiablePromoCodesCardView.ButtonTitle;

            // The click handler is replaced on every bind so it calls the current model's ItemClick.
            if (this.cardViewClicked != null)
            {
                CardView.Click -= cardViewClicked;
            }
            this.cardViewClicked = new EventHandler((object s, EventArgs e) => checkoutEligiablePromoCodesCardView.ItemClick());
            CardView.Click += cardViewClicked;
        }
    }
}
