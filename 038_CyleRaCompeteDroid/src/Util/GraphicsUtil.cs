/*
 * Converts a number of dips to pixels using the application context's display density, rounded to
 * the nearest pixel. For example, 10 dips at a density of 2.625 gives 26.25, which becomes 26.
 */
using Android.Content;
using Android.Util;
using Math = System.Math;

namespace CyleRa.Compete.Droid.Util
{
    public static class GraphicsUtil
    {
        /// <summary>
        /// Returns pixels from dips using default context density.
        /// </summary>
        /// <param name="value">Value.</param>
        public static int DipToPx(this int value)
        {
            var context = Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext;

            // Without an application context, the dip value is returned unchanged as a pixel
            // count.
            if (context == null)
            {
                return value;
            }

            return (int)Math.Round(TypedValue.ApplyDimension(ComplexUnitType.Dip,
                value,
                context.Resources.DisplayMetrics));
        }
    }
}
