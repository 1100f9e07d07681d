/*
 * Android view helpers, mostly extension methods. They convert dips to pixels, highlight and link
 * part of a TextView's text, edit margins, look up the status bar height, set up a full-screen
 * toolbar and parse HTML by platform version. SetupFullscreenMargins builds on
 * TryGetStatusbarHeight and SetMargins, and AddHighlightLink uses ClickableLink for its click
 * span.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Java.Lang;

namespace Cylera.Mobile.TeetimeResult.Droid.Views.Utils
{
    public static class UiUtils
    {
        public static int DipToPx(this Context context, int dpValue)
        {
            // Any failure while reading resources returns 1 instead of throwing.
            try
            {
                var r = context.Resources;

                // The cast truncates the float result, so 10 dp at density 1.5 gives 15 px and 11
                // dp gives 16 px, from 16.5.
                return (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, dpValue, r.DisplayMetrics);
            }
            catch
            {
                return 1; // For test cases
            }
        }

        /// <summary>
        /// Highlights the given part of the text by color and optionally bold, and makes it clickable
        /// </summary>
        public static void AddHighlightLink(this TextView cmp, string textToHighlight, Color color, bool bold = false, System.Action OnCLick = null)
        {
            string text = cmp.Text;

            SpannableString ss = new SpannableString(text);
            // Only the first case-insensitive match under the current culture is styled; if there
            // is none, the text is left as it is.
            int start = text.IndexOf(textToHighlight, System.StringComparison.CurrentCultureIgnoreCase);
            if (start < 0) { return; }
            int end = start + textToHighlight.Length;

            if (OnCLick != null)
            {
                var clickableSpan = new ClickableLink
                {
                    Click = (view) => { OnCLick?.Invoke(); }
                };
                ss.SetSpan(clickableSpan, start, end, SpanTypes.ExclusiveExclusive);
                // LinkMovementMethod is what makes the clickable span respond to taps.
                cmp.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            }

            var colorSpan = new ForegroundColorSpan(color);

            ss.SetSpan(colorSpan, start, end, SpanTypes.InclusiveInclusive);

            if (bold)
            {
                var bold_sppan = new StyleSpan(TypefaceStyle.Bold);
                ss.SetSpan(bold_sppan, start, end, SpanTypes.ExclusiveExclusive);
            }

            cmp.TextFormatted = ss;
            // A transparent highlight hides the tint Android draws over a tapped link.
            cmp.SetHighlightColor(Color.Transparent);
        }

        /// <summary>
        /// A null side keeps its current margin. With adding, each given value is added instead, so
        /// a left margin of 10 with l = 5 becomes 15, or 5 without adding. Views whose layout
        /// parameters are not margin parameters are left unchanged.
        /// </summary>
        public static void SetMargins(this View v, int? l = null, int? t = null, int? r = null, int? b = null, bool adding = false)
        {
            if (v.LayoutParameters is ViewGroup.MarginLayoutParams p)
            {
                var left = l ?? p.LeftMargin;
                var top = t ?? p.TopMargin;
                var right = r ?? p.RightMargin;
                var bottom = b ?? p.BottomMargin;

                if (adding)
                {
                    left = p.LeftMargin + (l ?? 0);
                    top = p.TopMargin + (t ?? 0);
                    right = p.RightMargin + (r ?? 0);
                    bottom = p.BottomMargin + (b ?? 0);
                }

                p.SetMargins(left, top, right, bottom);
                v.RequestLayout();
            }
        }
        public static bool TryGetStatusbarHeight(this Context context, out int height)
        {
            height = 0;

            try
            {
                // Calculate status bar height
                int resourceId = context.Resources.GetIdentifier("status_bar_height", "dimen", "android");
                // A missing resource gives 0 and any exception is swallowed; both return false
                // with height 0.
                if (resourceId > 0)
                {
                    height = context.Resources.GetDimensionPixelSize(resourceId);
                    return true;
                }
            }catch(System.Exception ex)
            {

            }
            return false;
        }

        public static void SetupFullscreenMargins(this Toolbar toolbar, Android.App.Activity activity, View topView, StatusBarVisibility? status = null)
        {
            // The light status bar flag needs API 23, so older versions get no change at all.
            if ((int)Build.VERSION.SdkInt < 23) { return; }
            if (status != null)
            {
                // A given status replaces the existing visibility flags; without one, the
                // full-screen flags are added to the flags already set.
                topView.SystemUiVisibility = status.Value | (StatusBarVisibility)(SystemUiFlags.LayoutFullscreen | SystemUiFlags.LightStatusBar);
            }
            else
            {
                topView.SystemUiVisibility |= (StatusBarVisibility)(SystemUiFlags.LayoutFullscreen | SystemUiFlags.LightStatusBar);
            }

            if (TryGetStatusbarHeight(activity, out var height))
            {
                // The top margin moves the toolbar below the now transparent status bar. The
                // bottom margin is the layout height minus a quarter of it, so a height of 200
                // gives 200 - 50 = 150.
                toolbar.SetMargins(0, height, 0, toolbar.LayoutParameters.Height - toolbar.LayoutParameters.Height / 4);
            }

            activity?.Window?.SetStatusBarColor(Color.Transparent);
        }

        /// <summary>
        /// From Android N (API 24) the overload that takes a mode is used with ModeLegacy; older
        /// versions use the single-argument call.
        /// </summary>
        public static ISpanned FromHtml(this string value) =>
    (int)Build.VERSION.SdkInt >= (int)Android.OS.BuildVersionCodes.N
            ? Html.FromHtml(value, FromHtmlOptions.ModeLegacy)
            : Html.FromHtml(value);
    }

    public class ClickableLink : ClickableSpan
    {
        public System.Action<View> Click;

        public override void OnClick(View widget)
        {
            Click?.Invoke(widget);
        }

        public override void UpdateDrawState(TextPaint ds)
        {
            base.UpdateDrawState(ds);
            // Turns off the underline the base class draws, so only the highlight color and bold
            // mark the link.
            ds.UnderlineText = false;
        }
    }

}
