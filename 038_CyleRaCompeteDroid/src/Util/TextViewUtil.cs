/*
 * Sets a TextView from an HTML string, using the flagged Html.FromHtml overload from API 24 and
 * the older overload below that level.
 */
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Widget;

namespace CyleRa.Compete.Droid.Util
{
    public static class TextViewUtil
    {
        public static void SetHtmlText(this TextView textView, string htmlText)
        {
            if ((int)Build.VERSION.SdkInt >= 24)
            {
                // ModeCompact separates block-level elements with single line breaks instead of
                // blank lines.
                textView.TextFormatted = Html.FromHtml(htmlText, FromHtmlOptions.ModeCompact);
            }
            else
            {
                textView.TextFormatted = Html.FromHtml(htmlText);
            }
        }
    }
}
