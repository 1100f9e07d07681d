using System.Collections.Generic;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;
using Cylera.Smart.Play.Droid.LandingPage;
using Cylera.Smart.Play.Droid.Menu.Adapters;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;

namespace CyleRa.Droid.SmartPlay
{
    /// <summary>
    /// Landing list adapter that restyles each holder type after the base bind.
    /// </summary>
    public class LandingPageCourseAppAdapter : LandingPageAdapter
    {
        public LandingPageCourseAppAdapter(IList<LandingPageItem> landingPageItems) :base(landingPageItems)
        {
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);

            var landingItem = this.Items[position];

            // Each branch styles only its own holder type. Unlisted holder types keep the base
            // styling.
            if (holder is LandingPageCollapsedViewHolder)
            {
                ImageViewStyles.SetPrimaryStyle(((LandingPageCollapsedViewHolder)holder).ItemView.FindViewById<ImageView>(Resource.Id.nearby_card_image));
                ImageViewStyles.SetInversePrimaryStyle(((LandingPageCollapsedViewHolder)holder).ItemView.FindViewById<ImageView>(Resource.Id.nearby_card_image_shadow));
            }
            else if (holder is LandingPageExpandedViewHolder)
            {
                ImageViewStyles.SetPrimaryStyle(((LandingPageExpandedViewHolder)holder).ItemView.FindViewById<ImageView>(Resource.Id.background_layout));
                ImageViewStyles.SetInversePrimaryStyle(((LandingPageExpandedViewHolder)holder).ItemView.FindViewById<ImageView>(Resource.Id.nearby_card_image));
                ImageViewStyles.SetAccentStyle(((LandingPageExpandedViewHolder)holder).ItemView.FindViewById<ImageView>(Resource.Id.nearby_card_image_shadow));
            }
            else if (holder is LandingPageHeaderViewHolder)
            {
                TextViewStyles.SetPrimaryStyle(((LandingPageHeaderViewHolder)holder).ItemView.FindViewById<TextView>(Resource.Id.time_header_text));
            }
            else if (holder is LandingPageOrderViewHolder)
            {
                var orderItemStatusTextView = ((LandingPageOrderViewHolder)holder).ItemView.FindViewById<TextView>(Resource.Id.order_header_text_status);
                var orderItemTitleTextView = ((LandingPageOrderViewHolder)holder).ItemView.FindViewById<TextView>(Resource.Id.order_header_text);
                var orderItemNumberImageView = ((LandingPageOrderViewHolder)holder).ItemView.FindViewById<AppCompatImageView>(Resource.Id.order_header_icon);

                var orderItemStatusLayout = ((LandingPageOrderViewHolder)holder).ItemView.FindViewById<View>(Resource.Id.orders_caption_status_layout);
                // The status pill tint is fixed and does not depend on the order's state.
                orderItemStatusLayout.BackgroundTintList = ColorStateList.ValueOf(DroidColors.ControlNormalTertiary);

                TextViewStyles.SetDarkStyle(orderItemStatusTextView);
                TextViewStyles.SetPrimaryStyle(orderItemTitleTextView);
                ImageViewStyles.SetAccentStyle(orderItemNumberImageView);
            }
            else if (holder is LandingPageFacilityNotFoundViewHolder)
            {
                ImageViewStyles.SetPrimaryStyle(((LandingPageFacilityNotFoundViewHolder)holder).ImageBackground);
                ImageViewStyles.SetAccentStyle(((LandingPageFacilityNotFoundViewHolder)holder).Logo);
            }
            else if (holder is ReservationInfoViewHolder)
            {
                TextView btWithoutService = holder.ItemView.FindViewById<TextView>(Resource.Id.btExpandedWithoutService);
                TextViewStyles.SetPrimaryStyleWithoutBackgroundWithImage(btWithoutService);

                var inCourseOrders = holder.ItemView.FindViewById<TextView>(Resource.Id.btInCourseOrders);
                var btInCourseOrdersImage = holder.ItemView.FindViewById<ImageView>(Resource.Id.btInCourseOrdersImage);
                // The in-course orders text is always green, even when it is hidden.
                TextViewStyles.SetGreenStyle(inCourseOrders);

                // Reads the visibility the base bind set, so this branch must run after
                // base.OnBindViewHolder.
                if (inCourseOrders.Visibility == ViewStates.Visible)
                    ImageViewStyles.SetGreenStyle(btInCourseOrdersImage);
                else
                {
                    TextView placeOrder = holder.ItemView.FindViewById<TextView>(Resource.Id.btExpandedWithService);
                    TextViewStyles.SetPrimaryStyleWithoutBackgroundWithImage(placeOrder);

                    // Both lines target the same image, so the accent style on the next line is
                    // the one that stays.
                    ImageViewStyles.SetInversePrimaryStyle(holder.ItemView.FindViewById<ImageView>(Resource.Id.btInCourseOrdersImage));
                    ImageViewStyles.SetAccentStyle(btInCourseOrdersImage);
                }
            }
        }
    }
}
