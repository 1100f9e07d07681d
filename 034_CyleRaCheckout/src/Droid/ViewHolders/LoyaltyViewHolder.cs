/*
 * Row holder for earned loyalty points. SetLoyaltyValue truncates the regular and promotional
 * amounts and chooses one of three looks. With no points, the count is hidden. With a higher
 * promotional amount outside confirmation, the regular count is struck through and the promotional
 * count shown. Otherwise the normal style is used. It also picks the earn label. SetSmartPlayValue
 * reuses that logic and then replaces the label.
 */
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using AndroidX.Core.Content;
using System;
using Android.Content;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.Droid.ViewHolders
{
    public class LoyaltyViewHolder : RecyclerView.ViewHolder
    {
        public LoyaltyViewHolder(View view) : base(view)
        {
            // The background colour is applied once, when the holder is created, not on each bind.
            Background.SetBackgroundColor(new Color(ContextCompat.GetColor(this.ItemView.Context, Resource.Color.lanredor_blue)));
        }

        /// <summary>
        /// Each of these properties calls FindViewById again on every access.
        /// </summary>
        protected TextView EarnTextView => ItemView.FindViewById<TextView>(Resource.Id.loyalty_earn_textView);
        protected TextView PointsTextView => ItemView.FindViewById<TextView>(Resource.Id.loyalty_points_textView);
        protected TextView PromotionalTextView => ItemView.FindViewById<TextView>(Resource.Id.loyalty_promotional_points_textView);
        protected TextView DescriptionTextView => ItemView.FindViewById<TextView>(Resource.Id.loyalty_description_textView);
        protected View Background => ItemView.FindViewById<View>(Resource.Id.loyalty_background);

        /// <summary>
        /// Update the Points earned ui based on value
        /// </summary>
        /// <param name="value">Value of points possible</param>
        public void SetLoyaltyValue(Context context, decimal value, decimal promotionalValue, string save, bool forConfirmationOrReservation = false)
        {
            // Truncation drops the fraction toward zero: with value 12.9 and promotionalValue
            // 25.4, the row shows "+12" struck through in the minor style and "+25" as the
            // promotional count.
            var pointsAmount = Math.Truncate(value);
            var pointsPromotionalAmount = Math.Truncate(promotionalValue);

            PointsTextView.Text = string.Format("+{0}", pointsAmount);
            // Invisible keeps the count's space in the layout when there are no points, while the
            // promotional line is removed outright.
            PointsTextView.Visibility = pointsAmount == 0m ? ViewStates.Invisible : ViewStates.Visible;
            if (pointsAmount == 0m)
            {
                PromotionalTextView.Visibility = ViewStates.Gone;
            }
            else if (pointsPromotionalAmount > pointsAmount && !forConfirmationOrReservation)
            {
                // The resource-only SetTextAppearance overload exists from API 23 (M); older
                // devices need the overload that takes a context.
                if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.M)
                {
                    PointsTextView.SetTextAppearance(Resource.Style.CyleRaCheckoutModule_Text_LoyaltyPointsMinor);
                }
                else
                {
                    PointsTextView.SetTextAppearance(context, Resource.Style.CyleRaCheckoutModule_Text_LoyaltyPointsMinor);
                }
                PointsTextView.PaintFlags = PaintFlags.StrikeThruText;
                PromotionalTextView.Visibility = ViewStates.Visible;
                PromotionalTextView.Text = string.Format("+{0}", pointsPromotionalAmount);
            }
            else
            {
                if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.M)
                {
                    PointsTextView.SetTextAppearance(Resource.Style.CyleRaCheckoutModule_Text_Loyalty);
                }
                else
                {
                    PointsTextView.SetTextAppearance(context, Resource.Style.CyleRaCheckoutModule_Text_Loyalty);
                }
                // Resetting the paint flags clears any strike-through left from a previous bind of
                // this reused holder.
                PointsTextView.PaintFlags = PaintFlags.SubpixelText;
                PromotionalTextView.Visibility = ViewStates.Gone;
            }

            // With 0 points the caller's save text is shown; otherwise the label depends on
            // whether this is confirmation or reservation.
            if (pointsAmount == 0m)
            {
                EarnTextView.Text = save;
            }
            else
            {
                EarnTextView.Text = forConfirmationOrReservation ? TeeTimeCheckoutFlowResource.LoyaltyEarnedText : TeeTimeCheckoutFlowResource.LoyaltyDetailsEarnText;
            }
        }

        public void SetSmartPlayValue(Context context, decimal value, decimal promotionalValue, string earnText)
        {
            // forConfirmationOrReservation stays false here, so the strike-through rule applies,
            // and the earn label set inside is always overwritten next.
            SetLoyaltyValue(context, value, promotionalValue, string.Empty);
            EarnTextView.Text = earnText;
        }
    }
}
