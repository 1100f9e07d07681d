/*
 * A clickable text span that stores a URL and, when tapped, passes that URL to the callback given
 * at construction. With a null callback, a tap does nothing.
 */
using Android.Text.Style;
using Android.Views;
using System;

namespace CyleRa.Checkout.Droid.Util
{
    public class HyperlinkAttributeSpan : ClickableSpan
    {
        public Action<string> OnUrlClicked { get; protected set; }

        public string Url { get; protected set; }

        public HyperlinkAttributeSpan(string url, Action<string> onUrlClicked)
        {
            Url = url;
            OnUrlClicked = onUrlClicked;
        }

        public override void OnClick(View widget)
        {
            OnUrlClicked?.Invoke(Url);
        }
    }
}
