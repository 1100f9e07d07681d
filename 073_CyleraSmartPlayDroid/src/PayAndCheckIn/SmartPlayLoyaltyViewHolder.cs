/*
 * Adapts the shared checkout loyalty row to a loyalty points item. It converts the item's loyalty
 * figures into base and promotional point values and a formatted subtitle for the base class. It
 * then restyles the description, earn and points texts, and adds rounded-corner framing only when
 * asked.
 */
using Android.Content;
using Android.Views;
using Cylera.Smart.Play.Droid.Extensions;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;
using Cylera.Smart.Play.ViewModels.Utils;

namespace Cylera.Smart.Play.Droid.PayAndCheckIn
{
    public class SmartPlayLoyaltyViewHolder : CyleRa.Checkout.Droid.ViewHolders.LoyaltyViewHolder
    {
        public SmartPlayLoyaltyViewHolder(View view) : base(view)
        {
        }

        public void SetUi(Context context, LoyaltyPointsItem item, bool roundedCorners = false, bool forCheckIn = true)
        {
            // Values are set before styling, so the text sizes and margins below apply to the
            // filled text views.
            SetSmartPlayValue(context, item, forCheckIn);

            DescriptionTextView.TextSize = 20;
            DescriptionTextView.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
            DescriptionTextView.SetMargins(context, top: 6);

            EarnTextView.TextSize = 16;
            EarnTextView.SetMargins(context, top: 6, bottom: 6);

            PointsTextView.TextSize = 20;
            PointsTextView.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
            PointsTextView.SetMargins(context, top: 6);

            // Without rounded corners the background keeps the base layout's look; the adapter
            // uses the defaults, so check-in rows skip this.
            if (!roundedCorners)
                return;

            Background.SetMargins(context, left: 16, top: 8, right: 16, bottom: 12);
            Background.SetBackgroundResource(Resource.Drawable.sh_smartplay_confirmation_loyalty_rounded_corners);
        }

        public void SetSmartPlayValue(Context context, LoyaltyPointsItem item, bool forCheckIn = true)
        {
            // Missing base or promotional totals are treated as 0 points.
            var baseEarnablePoints = item.Loyalty.TotalBaseEarnablePoints ?? 0;
            var promoEarnablePoints = item.Loyalty.TotalPromotionalEarnablePoints ?? 0;
            // Truncation drops the fraction, e.g. 12.7 higher earnable points appear as 12 in the
            // subtitle.
            var minimumNumberOfPoints = decimal.Truncate(item.Loyalty.HigherEarnablePoints);
            // The check-in and confirmation screens use different subtitle templates, selected by
            // forCheckIn.
            var subTitle = string.Format(forCheckIn ? CommonText.CheckInLoyaltyText : CommonText.ConfirmationPointsSubTitleText, minimumNumberOfPoints);

            base.SetSmartPlayValue(context, baseEarnablePoints, promoEarnablePoints, subTitle);
        }
    }
}
