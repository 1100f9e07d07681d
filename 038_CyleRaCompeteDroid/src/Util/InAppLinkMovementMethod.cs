/*
 * Link movement method for a TextView that sends taps on https or compete links to a supplied
 * callback instead of the default link handling. On a finger-up event, the touch point is turned
 * into a character offset in the text layout, and the URL spans at that offset are collected. If
 * the first span's URL starts with either prefix, it is handed to OpenURL with an empty first
 * argument and the event is consumed. All other events and links fall through to the base
 * LinkMovementMethod.
 */
using System;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System.Collections.Generic;
using Android.Graphics;
using AndroidX.Browser.CustomTabs;

namespace CyleRa.Compete.Droid.Util
{
    public class InAppLinkMovementMethod : LinkMovementMethod
    {
        protected Action<string, string> OpenURL { get; set; }

        public InAppLinkMovementMethod(Action<string, string> openURLAction)
        {
            OpenURL = openURLAction;
        }

        public override bool OnTouchEvent(TextView widget, ISpannable buffer, MotionEvent e)
        {
            if (e.Action == MotionEventActions.Up)
            {
                int x = (int)e.GetX();
                int y = (int)e.GetY();

                // Touch coordinates are relative to the view. Removing the padding and adding the
                // scroll turns them into layout coordinates. Example: a tap at (50, 40) with left
                // padding 10, top padding 8 and vertical scroll 100 maps to (40, 132).
                x -= widget.TotalPaddingLeft;
                y -= widget.TotalPaddingTop;

                x += widget.ScrollX;
                y += widget.ScrollY;

                var layout = widget.Layout;
                int line = layout.GetLineForVertical(y);
                int offset = layout.GetOffsetForHorizontal(line, x);

                // Start and end are both the offset, so only spans that cover that character are
                // returned.
                Java.Lang.Object[] spans = buffer.GetSpans(offset, offset, Java.Lang.Class.FromType(typeof(URLSpan)));

                List<URLSpan> urls = new List<URLSpan>();
                foreach (Java.Lang.Object span in spans)
                {
                    if (span is URLSpan)
                    {
                        urls.Add(span as URLSpan);
                    }
                }

                if (urls.Count != 0)
                {
                    string url = urls[0].URL;
                    // Only the first span is checked, and the prefix match is case-sensitive. Any
                    // other URL goes to the base behaviour.
                    if (url.StartsWith("https") || url.StartsWith("compete"))
                    {
                        OpenURL(string.Empty, url);
                        return true;
                    }
                }
            }

            return base.OnTouchEvent(widget, buffer, e);
        }
    }
}
