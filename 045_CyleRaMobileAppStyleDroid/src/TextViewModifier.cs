/*
 * Sets a TextView's text color and text size from resources.
 */
using Android.Util;
using Android.Widget;
using AndroidX.Core.Content;

namespace CyleRa.Mobile.AppStyle.Droid
{
    public static class TextViewModifier
    {
        public static void UpdateColor(TextView textView, int colorResId)
        {
            var color = ContextCompat.GetColor(textView.Context, colorResId);
            textView.SetTextColor(new Android.Graphics.Color(color));
        }

        public static void UpdateSize(TextView textView, int sizeResId)
        {
            var res = textView.Resources;
            // Converts the dimension to whole pixels, so a 16sp size at scale 2 becomes 32;
            // applying Px leaves 32 as it is.
            var textSize = res.GetDimensionPixelSize(sizeResId);
            var complexUnitType = ComplexUnitType.Px;
            var px = TypedValue.ApplyDimension(complexUnitType, textSize, res.DisplayMetrics);
            textView.SetTextSize(complexUnitType, px);
        }
    }
}
