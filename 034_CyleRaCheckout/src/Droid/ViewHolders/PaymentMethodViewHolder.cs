/*
 * Binds a payment method row: a title, two optional subtext lines, a payment-type image, and tap
 * handling that raises OnPress with ActionKey. The two subtext views are collected into
 * _alertViews so IsPaymentSelectRequired can recolor both at once, red when a selection is
 * required and dark otherwise. Both subtext setters go through UpdateTextView, which subclasses
 * can override to change how lines are shown or hidden.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Views;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class PaymentMethodViewHolder : RecyclerView.ViewHolder, IPaymentMethodView, ISingleActionView
    {
        readonly TextView TitleView;
        readonly TextView SubTextTopView;
        readonly TextView SubTextBottomView;
        public readonly ImageView PayImage;
        readonly ImageView EndImage;
        /// <summary>
        /// Starts as an empty array so it is never null. The constructor then replaces it with the
        /// two subtext views.
        /// </summary>
        protected TextView[] _alertViews = new TextView[0];

        public PaymentMethodViewHolder(View view) : base(view)
        {
            TitleView = view.FindViewById<TextView>(Resource.Id.title);
            SubTextTopView = view.FindViewById<TextView>(Resource.Id.subtext_top);
            SubTextBottomView = view.FindViewById<TextView>(Resource.Id.subtext_bottom);
            PayImage = view.FindViewById<ImageView>(Resource.Id.pay_image);
            EndImage = view.FindViewById<ImageView>(Resource.Id.end_image);
            view.Click += (b, e) =>
            {
                OnPress?.Invoke(null, new StringEventArgs(ActionKey));
            };
            _alertViews = new[] { SubTextTopView, SubTextBottomView };
        }

        public event EventHandler<StringEventArgs> OnPress;
        public string ActionKey { get; set; }
        public string SectionTitle { get; set; }
        public bool UseFullWidthView { get; set; }

        public string ActionText
        {
            set => TitleView.Text = value;
        }

        public string SubTextTop
        {
            set => UpdateTextView(SubTextTopView, value);
        }

        public string SubTextBottom
        {
            set => UpdateTextView(SubTextBottomView, value);
        }

        public CheckoutPaymentType PaymentType
        {
            set
            {
                // A resource id of 0 means no drawable exists for the type, so the image is hidden
                // instead of set.
                var resId = PaymentImageUtil.GetPaymentMethodDrawableResId(value);
                PayImage.Visibility = resId == 0 ? ViewStates.Gone : ViewStates.Visible;
                if (resId != 0)
                {
                    PayImage.SetImageResource(resId);
                }
            }
        }

        public virtual bool IsPaymentSelectRequired
        {
            set
            {
                // Colors are applied to every view in _alertViews, so a subclass that changes the
                // array changes which lines turn red.
                int resId = value ? Resource.Color.checkout_module_red : Resource.Color.primary_text_dark;
                foreach (var textView in _alertViews)
                    TextViewModifier.UpdateColor(textView, resId);
            }
        }

        /// <summary>
        /// Blank strings hide the line with Gone but are still assigned as its text.
        /// </summary>
        protected virtual void UpdateTextView(TextView textView, string s)
        {
            textView.Visibility = string.IsNullOrWhiteSpace(s) ? ViewStates.Gone : ViewStates.Visible;
            textView.Text = s;
        }
    }
}
