using System;
using Android.Views;
using AndroidX.ViewPager.Widget;

namespace Cylera.Mobile.TeetimeResult.Droid
{
    public class ZoomOutPageTransformer : Java.Lang.Object, ViewPager.IPageTransformer
    {
        private const float MIN_SCALE = 0.85f;
        private const float MIN_ALPHA = 0.5f;

        public virtual void TransformPage(View page, float position)
        {
            int pageWidth = page.Width;
            int pageHeight = page.Height;

            if (position < -1)
            { // [-Infinity,-1)
                // This page is way off-screen to the left.
                page.Alpha = 0;
            }
            else if (position <= 1)
            { // [-1,1]
                // Modify the default slide transition to shrink the page as well
                var scaleFactor = Math.Max(MIN_SCALE, 1 - Math.Abs(position));
                // Examples: at position 0.1 the scale is 0.9 and alpha is 0.5 + 0.05/0.15 × 0.5 ≈
                // 0.67. At 0.15 or beyond, the scale is held at 0.85 and alpha at 0.5.
                var vertMargin = pageHeight * (1 - scaleFactor) / 2;
                var horzMargin = pageWidth * (1 - scaleFactor) / 2;
                // Pages are moved toward the center to close the gap left by scaling them down.
                if (position < 0)
                {
                    page.TranslationX = horzMargin - vertMargin / 2;
                }
                else
                {
                    page.TranslationX = -horzMargin + vertMargin / 2;
                }

                // Scale the page down (between MIN_SCALE and 1)
                page.ScaleX = scaleFactor;
                page.ScaleY = scaleFactor;

                // Fade the page relative to its size.
                page.Alpha = (MIN_ALPHA + (scaleFactor - MIN_SCALE) / (1 - MIN_SCALE) * (1 - MIN_ALPHA));
            }
            else
            { // (1,+Infinity]
                // This page is way off-screen to the right.
                page.Alpha = 0;
            }
        }
    }
}
