/*
 * Two view extensions. One fades a blocking overlay, found by id, in or out. The other converts
 * HTML text, falling back to a default for blank input.
 */
using Android.Animation;
using Android.App;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using AndroidX.Core.Content;
using Cylera.Mobile.Services.Common.Droid.Util;
using Java.Lang;

namespace CyleRa.Checkout.Droid.Util
{
    public static class UIUtil
    {
        public static void AnimateViewBlocker(this Activity activity, View container, int viewId, bool show)
        {
            // Runs on the UI thread, because it reads and changes view visibility and starts an
            // animator.
            activity.RunActionOnUiThread(() =>
            {
                var viewBlocker = container.FindViewById(viewId);
                if (viewBlocker == null)
                {
                    return;
                }

                var wasVisible = viewBlocker.Visibility == ViewStates.Visible;
                // Does nothing when the overlay is already in the requested state, so repeated
                // calls do not restart the fade. A view that is Invisible counts as hidden.
                if (show == wasVisible)
                {
                    return;
                }

                float alphaStart = show ? 0f : 1f;
                float alphaEnd = show ? 1f : 0f;

                ViewStates visibilityEnd = show ? ViewStates.Visible : ViewStates.Gone;

                Animator animator = ObjectAnimator.OfFloat(viewBlocker, "alpha", alphaStart, alphaEnd);
                animator.SetDuration(300);

                // The overlay is made visible when the fade starts, so a fade-in can be seen. When
                // hiding, it stays visible during the fade and becomes Gone only when the
                // animation ends.
                animator.AnimationStart += (b, e) => { viewBlocker.Visibility = ViewStates.Visible; };
                animator.AnimationEnd += (b, e) => { viewBlocker.Visibility = visibilityEnd; };

                animator.Start();
            });
        }

        public static ICharSequence FromHtml(this string htmlText, string defaultText = "-")
        {
            if (defaultText == null) defaultText = "-";
            // Null, empty or whitespace HTML shows the default, and a null default becomes "-".
            htmlText = string.IsNullOrWhiteSpace(htmlText) ? defaultText : htmlText;
            return htmlText.CreateHtmlSpan(FromHtmlOptions.ModeCompact);
        }
    }
}
