/*
 * Attaches a span to the first occurrence of a substring, found with an invariant-culture search,
 * and reports whether it was found.
 */
using Android.Text;
using Java.Lang;

namespace CyleRa.Checkout.Droid.Util
{
    public static class SpannableStringUtil
    {
        /// <returns>True if the text was found and the span was set</returns>
        public static bool TrySetSpan(this SpannableString spannable, Object span, string substring)
        {
            string plainText = spannable.ToString();
            var i = plainText.IndexOf(substring, System.StringComparison.InvariantCulture);
            if (i == -1)
                return false;

            var start = i;
            var end = start + substring.Length;
            // The end index is exclusive: for "Read terms" and "terms", the span covers 5 to 10.
            spannable.SetSpan(span, start, end, 0);
            return true;
        }
    }
}
