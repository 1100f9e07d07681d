/*
 * Binds a payment option row: a title, right-side text and subtitle, a chevron, and a click that
 * is forwarded to the item. The item from the latest SetUi is stored, so the single click handler,
 * attached on the first bind, always acts on whichever item the recycled holder now shows.
 */
using System;
using AndroidX.RecyclerView.Widget;
using CyleRa.Mobile.AppStyle;
using Cylera.Smart.Play.Droid.Extensions;

using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;

namespace Cylera.Smart.Play.Droid.PayAndCheckIn
{
    public class PayCheckInPaymentOptionViewHolder : RecyclerView.ViewHolder
    {
        protected TextView titleTextView;
        protected TextView rightTitleTextView;
        protected TextView subTitleRightTextView;
        protected ImageView chevronImageView;
        protected EventHandler clickEventHandler;
        protected PayCheckInPaymentOptionItem item;
        public PayCheckInPaymentOptionViewHolder(View itemView) : base(itemView)
        {
            titleTextView = itemView.FindViewById<TextView>(Resource.Id.titleTextView);
            rightTitleTextView = itemView.FindViewById<TextView>(Resource.Id.rightTitleTextView);
            subTitleRightTextView = itemView.FindViewById<TextView>(Resource.Id.subTitleRightTextView);
            chevronImageView = ItemView.FindViewById<ImageView>(Resource.Id.chevronImageView);
        }

        public virtual void SetUi(PayCheckInPaymentOptionItem item)
        {
            this.item = item;
            titleTextView.Text = item.Title;
            // When EmptyCC is set, both right-side texts are cleared instead of keeping text from
            // an earlier bind.
            rightTitleTextView.Text = !item.EmptyCC ? item.TitleRight : string.Empty;
            subTitleRightTextView.Text = !item.EmptyCC ? item.SubTitleRight : string.Empty;

            // Invisible keeps the chevron's space, so presentation-only rows stay aligned with the
            // others.
            chevronImageView.Visibility = item.PresentationOnly ? ViewStates.Invisible : ViewStates.Visible;
            ItemView.Clickable = !item.PresentationOnly;

            // The handler is attached once per holder; later binds reuse it instead of adding more
            // click subscriptions.
            if (clickEventHandler == null)
            {
                clickEventHandler = new EventHandler(OnClick);
                ItemView.Click += clickEventHandler;
            }
        }

        protected virtual void OnClick(object sender, EventArgs e)
        {
            // The check is repeated at click time, so a click that still reaches a
            // presentation-only row does nothing.
            if (!item.PresentationOnly)
            {
                item.OnClick();
            }
        }

    }
}
