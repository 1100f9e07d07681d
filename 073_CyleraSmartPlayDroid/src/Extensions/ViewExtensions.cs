/*
 * View helpers that set selected margins in dp and render HTML strings into text views.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Html = Android.Text.Html;

namespace Cylera.Smart.Play.Droid.Extensions
{
    public static class ViewExtensions
    {
        public static void SetMargins(this View view, Context context, int? left = null, int? top = null, int? right = null, int? bottom = null)
        {
            // Only margin-aware layout params can hold margins; any other type, or null params,
            // throws.
            if (!(view.LayoutParameters is ViewGroup.MarginLayoutParams layoutParams))
            {
                throw new System.Exception($"Unrecognized LayoutParam Type: {view.LayoutParameters?.GetType()}");
            }

            // A side passed as null keeps its current pixel margin; a given value is converted
            // from dp.
            left = left.HasValue ? DpToPx(left.Value, context) : layoutParams.LeftMargin;
            top = top.HasValue ? DpToPx(top.Value, context) : layoutParams.TopMargin;
            right = right.HasValue ? DpToPx(right.Value, context) : layoutParams.RightMargin;
            bottom = bottom.HasValue ? DpToPx(bottom.Value, context) : layoutParams.BottomMargin;

            layoutParams.SetMargins(left.Value, top.Value, right.Value, bottom.Value);
            // Reassigning the params makes the view lay itself out again with the new margins.
            view.LayoutParameters = layoutParams;
        }

        private static int DpToPx(float dp, Context context)
        {
            var densityPixels = context.Resources.DisplayMetrics.Density;
            // The cast truncates, e.g. 1.5 dp at density 1.5 is 2.25, which becomes 2 px.
            return (int) (dp * densityPixels);
        }

        public static void SetHtmlText(this TextView textView, string htmlText)
        {
            // With a null view or an empty string the existing text is left untouched.
            if (textView == null || string.IsNullOrEmpty(htmlText)) return;

           // API 24 and later need the flags overload; older versions only have the
           // single-argument form.
           textView.TextFormatted = (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                                      ? Html.FromHtml(htmlText, FromHtmlOptions.ModeLegacy)
                                      : Html.FromHtml(htmlText);
        }
    }
}
