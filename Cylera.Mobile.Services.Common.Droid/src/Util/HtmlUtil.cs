using Android.Text;

namespace Cylera.Mobile.Services.Common.Droid.Util
{
    public static class HtmlUtil
    {
        /// <summary>
        /// The styled text of an HTML snippet, for a TextView; null HTML gives empty text.
        /// </summary>
        public static ISpanned CreateHtmlSpan(this string html, FromHtmlOptions options = FromHtmlOptions.ModeLegacy)
        {
            return Html.FromHtml(html ?? string.Empty, options);
        }
    }
}
