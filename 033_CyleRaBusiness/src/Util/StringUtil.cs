using System.Net;
using System.Text.RegularExpressions;

namespace CyleRa.Business.Util
{
    public static class StringUtil
    {
        public static string HTMLtoText(this string html)  
        {
            var removeTags = new Regex("<[^>]+>", RegexOptions.IgnoreCase);
            // Tags are removed before decoding, so encoded text like &lt;b&gt; ends up as "<b>"
            // instead of being stripped.
            string result = removeTags.Replace(html, string.Empty);
            return WebUtility.HtmlDecode(result);
        }
    }
}
