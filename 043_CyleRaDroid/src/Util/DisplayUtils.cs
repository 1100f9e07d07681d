/*
 * Converts between dp and pixels with system display metrics, reads window display metrics, turns
 * HTML into spanned text after rewriting span colors or stripping style attributes, and paints
 * bordered accent backgrounds; RatingStyles tints rating bars on newer API levels.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using CyleRa.Mobile.AppTheme.Droid;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using System.Text.RegularExpressions;

namespace CyleRa.Droid.Util
{
    public static class DisplayUtils
    {
        public static int DpToPx(int dp)
        {
            DisplayMetrics displayMetrics = Resources.System.DisplayMetrics;
            // Density scales dp and the cast truncates: at density 2.625, 10 dp is 26.25 and
            // becomes 26 px.
            int px = (int)(dp * displayMetrics.Density);
            return px;
        }
        public static float PxToDp(int px)
        {
            return px / Resources.System.DisplayMetrics.Density;
        }

        public static DisplayMetrics GetDisplayMetrics(Context context)
        {
            var window = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
            var displayMetrics = new DisplayMetrics();
            window.DefaultDisplay.GetMetrics(displayMetrics);
            return displayMetrics;
        }

        public static ISpanned SpanFontColorToFontTag(this string html)
        {
            // The lazy pattern matches no extra characters, so this splits at each literal <span
            // and drops it from the pieces.
            var splits = Regex.Split(html, "<span.*?");
            string parsed = string.Empty;
            foreach (var item in splits)
            {
                // A color declaration is found after a quote, as the first style property, or
                // after a semicolon.
                var indexOf = item.IndexOf("\"color");
                if (indexOf == -1)
                    indexOf = item.IndexOf(";color");

                // Pieces with no color but mentioning span get their removed <span prefix back;
                // other colorless pieces pass through unchanged.
                if (indexOf == -1 && item.Contains("span"))
                {
                    parsed = parsed + "<span " + item;
                }
                else if (indexOf == -1)
                {
                    parsed += item;
                }
                else
                {
                    var indexEndOf = item.IndexOf(";", indexOf + 1);
                    if (indexEndOf == -1)
                        indexEndOf = item.IndexOf("\"", indexOf + 1);

                    // Example: for the piece style="color:#ff0000;">red</span>, the color runs
                    // from the quote to the semicolon, giving color:#ff0000 once quotes are
                    // dropped.
                    var itemColor = item.Substring(indexOf, indexEndOf - indexOf).Replace("\"", "");

                    // That piece becomes <font color ="#ff0000"><span style=";">red</span></font>:
                    // the declaration is cut out and the closing span is wrapped by the font tag.
                    parsed = parsed + "<font color =\"" + itemColor.Replace(";", "").Replace("color:", "") + "\"><span " + item.Replace(itemColor, "").Replace("</span>", "</span></font>");

                }
            }

            return parsed.FromHtml();
        }

        public static ISpanned GetSpannedWithoutStyles(this string html)
        {
            string htmlFilter = html;

            var indexStyle = htmlFilter.IndexOf(" style=\"");
            while (indexStyle >= 0)
            {
                // The search starts eight characters in, just past the opening style=" text, so
                // the next quote closes the attribute; an unclosed attribute ends the loop.
                var indexStyleEnd = htmlFilter.IndexOf("\"", indexStyle + 8);
                if (indexStyleEnd == -1)
                    break;
                // Example: <b style="x">A</b> becomes <b>A</b>; each pass removes the first
                // remaining attribute.
                htmlFilter = htmlFilter.Substring(0, indexStyle) + htmlFilter.Substring(indexStyleEnd + 1);
                indexStyle = htmlFilter.IndexOf(" style=\"");
            }

            return htmlFilter.FromHtml();
        }


        public static void SetBackgroundBorderedSelectedAccent(this View view)
        {
            if (view != null)
            {
                // Selected look: accent fill and 2 px accent border with 8 px corners, text in
                // ControlNormalTertiary; the unselected variant below swaps the fill and text
                // colors.
                var shape = new GradientDrawable();
                shape.SetShape(ShapeType.Rectangle);
                shape.SetCornerRadius(8);
                shape.SetStroke(2, DroidColors.Accent);
                shape.SetColor(DroidColors.Accent);
                if (view is TextView textView)
                    textView.SetTextColor(DroidColors.ControlNormalTertiary);
                else if (view is EditText editText)
                    editText.SetTextColor(DroidColors.ControlNormalTertiary);
                view.Background = shape;
            }
        }
        public static void SetBackgroundBorderedNoSelectedAccent(this View view)
        {
            if (view != null)
            {
                var shape = new GradientDrawable();
                shape.SetShape(ShapeType.Rectangle);
                shape.SetStroke(2, DroidColors.Accent);
                shape.SetCornerRadius(8);
                shape.SetColor(DroidColors.ControlNormalTertiary);
                if (view is TextView textView)
                    textView.SetTextColor(DroidColors.Accent);
                else if (view is EditText editText)
                    editText.SetTextColor(DroidColors.Accent);
                view.Background = shape;
            }
        }

    }



    public static class RatingStyles
    {
        public static void SetPrimaryStyle(this RatingBar ratingBar)
        {
            // Tinting applies only on API 29 (Q) and above; older versions keep the bar's own
            // drawable colors.
            if (ratingBar != null && Build.VERSION.SdkInt >= BuildVersionCodes.Q)
                ratingBar.CurrentDrawable.SetTintList(ColorStateList.ValueOf(DroidColors.ControlNormalSecondary));
        }
    }
}
