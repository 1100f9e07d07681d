/*
 * Shows one payment-related action row with a title, optional subtext and a trailing icon, and
 * raises OnPress with the row's ActionKey when tapped. Assigning ActionKey also picks the trailing
 * icon, so the key decides both the event payload and the icon each time the row is rebound.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Views;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class PaymentActionViewHolder : RecyclerView.ViewHolder, IPaymentActionView, ISingleActionView
    {
        readonly TextView TitleView;
        readonly TextView SubTextView;
        public readonly ImageView EndImageView;
        /// <summary>
        /// Static and mutable, so changing it affects every holder that sets ActionKey afterwards.
        /// </summary>
        public static int AddIconResId = Resource.Drawable.ic_add_blue_24dp;
        string _actionKey;
        public PaymentActionViewHolder(View view) : base(view)
        {
            TitleView = view.FindViewById<TextView>(Resource.Id.title);
            SubTextView = view.FindViewById<TextView>(Resource.Id.subtext);
            EndImageView = view.FindViewById<ImageView>(Resource.Id.end_image);

            // The sender is passed as null, so listeners identify the row only through the key in
            // the arguments.
            view.Click += (b, e) =>
            {
                OnPress?.Invoke(null, new StringEventArgs(ActionKey));
            };

        }

        public event EventHandler<StringEventArgs> OnPress;

        public string ActionKey
        {
            get => _actionKey;
            set
            {
                _actionKey = value;
                // Only the add-promo-code key gets the add icon. Any other key, including null,
                // gets the gray chevron.
                var resId = value == CheckoutActionKey.AddPromoCode ? AddIconResId : Resource.Drawable.ic_chevron_right_gray_24dp;
                EndImageView.SetImageResource(resId);
            }
        }

        public string ActionText
        {
            set => TitleView.Text = value;
        }

        public string SubText
        {
            set
            {
                SubTextView.Text = value;
                // Null or whitespace subtext collapses the line, so the title sits alone.
                SubTextView.Visibility = string.IsNullOrWhiteSpace(value) ? ViewStates.Gone : ViewStates.Visible;
            }
        }
    }
}
