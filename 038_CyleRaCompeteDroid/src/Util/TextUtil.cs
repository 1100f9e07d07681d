/*
 * Converts an HTML string into styled Android text. It uses compact mode on Android N and later
 * and the older single-argument FromHtml below that.
 */
using Android.OS;
using Android.Text;

namespace CyleRa.Compete.Droid.Util
{
    public static class TextUtil
    {
        public static Android.Text.ISpanned FromHtml(this string htmlString)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                // Compact mode separates block-level elements with single line breaks instead of
                // blank lines.
                return Android.Text.Html.FromHtml(htmlString, FromHtmlOptions.ModeCompact);
            }
            else
            {
                // Suppress obsolete warning because of above check
                #pragma warning disable CS0618
                return Html.FromHtml(htmlString);
            }
        }
    }
}
