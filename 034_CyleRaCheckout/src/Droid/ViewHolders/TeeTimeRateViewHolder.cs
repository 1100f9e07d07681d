/*
 * Shows a rate's name, an optional restricted-rate message and a row of rate tag chips. The chips
 * are inflated into a container through ViewGroupRecycler with the rate tag layout. UpdateUi
 * styles each chip, using the alert color and background when the tag title is in
 * RateTagUtil.AlertRateTags. HasRateTags reports whether the container is visible, which after any
 * RateTags assignment means the list was non-empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.Droid.XamarinViews;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class TeeTimeRateViewHolder : RecyclerView.ViewHolder, IRateNameTagView
    {
        readonly TextView RateTypeView;
        private readonly ViewGroupRecycler viewGroupRecycler;
        readonly TextView RestrictedView;

        public TeeTimeRateViewHolder(View view) : base(view)
        {
            RateTypeView = view.FindViewById<TextView>(Resource.Id.rate_type);
            RestrictedView = view.FindViewById<TextView>(Resource.Id.restricted_message);
            var container = view.FindViewById<ViewGroup>(Resource.Id.rate_tags_container);
            // The recycler wraps the tag container and fills it from
            // item_tee_time_rate_tag_checkout_module, one chip per tag.
            viewGroupRecycler = new ViewGroupRecycler(container, Resource.Layout.item_tee_time_rate_tag_checkout_module);
        }

        public string RateName
        {
            set => RateTypeView.Text = value;
        }

        public string RestrictedRateMessage
        {
            set
            {
                RestrictedView.Text = value;
                RestrictedView.Visibility = string.IsNullOrWhiteSpace(value) ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public IList<RateTag> RateTags
        {
            set => SetRateTags(value);
        }

        protected virtual void SetRateTags(IList<RateTag> value)
        {
            // A null list compares as not greater than zero, so null and empty both count as no
            // data and hide the container.
            var hasData = value?.Count > 0;
            var container = viewGroupRecycler?.Container;
            if (container != null)
            {
                container.Visibility = hasData ? ViewStates.Visible : ViewStates.Gone;
            }

            if (hasData)
            {
                // Empty input only hides the container. UpdateData is not called, so the existing
                // children are left as they were.
                viewGroupRecycler.UpdateData<RateTag, TextView>(value, UpdateUi);
            }
        }

        protected virtual void UpdateUi(RateTag rateTag, TextView view)
        {
            var title = rateTag?.Title?.Trim();
            // Tags with blank titles are skipped, so that chip keeps its previous text and
            // styling.
            if (string.IsNullOrWhiteSpace(title) || view == null) return;
            view.Text = title;
            // The lookup uses the trimmed, lowercased title, so " Foo " is checked as "foo". A
            // null alert list means no tag counts as an alert.
            bool isAlertTag = RateTagUtil.AlertRateTags?.Contains(title.ToLower()) ?? false;
            var colorResId = isAlertTag ? Resource.Color.rate_tag_alert : Resource.Color.rate_tag;
            TextViewModifier.UpdateColor(view, colorResId);

            // Padding is captured first because setting a drawable background can replace the
            // view's padding with the drawable's own. It is restored right after.
            var left = view.PaddingLeft;
            var right = view.PaddingRight;
            var top = view.PaddingTop;
            var bottom = view.PaddingBottom;
            var resId = isAlertTag ? Resource.Drawable.rate_tag_alert_background : Resource.Drawable.rate_tag_background;
            view.Background = view?.Context != null ? ContextCompat.GetDrawable(view.Context, resId) : null;
            view.SetPadding(left, top, right, bottom);
        }

        public bool HasRateTags() => viewGroupRecycler.Container.Visibility == ViewStates.Visible;
    }
}
