/*
 * Tints the drawables of image views and text views with a color resource, but only on API 23 or
 * lower; on newer versions every method leaves the drawables untouched. TintDrawablesRelative
 * passes each text view's four relative compound drawables to TintDrawables. TintDrawables tints
 * each one through TintDrawable and puts them back in the same slots. TintDrawable wraps the
 * drawable, which is why callers must use the drawable it returns.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using Java.Lang;

namespace CyleRa.Mobile.AppStyle.Droid
{
    public static class DrawableModifier
    {
        private static bool IsTintingRequired
        {
            // True on Android 6.0 (API 23) and older.
            get => (int)global::Android.OS.Build.VERSION.SdkInt <= 23;
        }

        public static void TintDrawablesRelative(int colorResId, params TextView[] textViews)
        {
            if (IsTintingRequired)
            {
                foreach (var textView in textViews)
                {
                    TintDrawables(textView, textView.GetCompoundDrawablesRelative(), colorResId);
                }
            }
        }

        public static void TintDrawable(this ImageView view, int colorResId)
        {
            if (IsTintingRequired)
            {
                view.SetImageDrawable(TintDrawable(view.Context, view.Drawable, colorResId));
            }
        }

        private static void TintDrawables(TextView textView, IEnumerable<Drawable> drawables, int colorResId)
        {
            if (IsTintingRequired)
            {
                var context = textView.Context;
                var tinted = new List<Drawable>();
                foreach (var drawable in drawables)
                {
                    if (drawable != null)
                    {
                        tinted.Add(TintDrawable(context, drawable, colorResId));
                    }
                    else
                    {
                        // A null stays null, so the four slots keep their positions.
                        tinted.Add(null);
                    }
                }
                // GetCompoundDrawablesRelative returns start, top, end and bottom in that order,
                // so indices 0 to 3 map back to the same places.
                textView.SetCompoundDrawablesRelative(tinted[0], tinted[1], tinted[2], tinted[3]);
            }
        }

        public static Drawable TintDrawable(Context context, Drawable drawable, int colorResId)
        {
            if (IsTintingRequired)
            {
                // The wrapped drawable is the one that carries the tint, so it replaces the
                // original and is returned to the caller.
                drawable = DrawableCompat.Wrap(drawable);
                var color = ContextCompat.GetColor(context, colorResId);
                DrawableCompat.SetTint(drawable, color);
                // SrcIn keeps the drawable's own alpha shape and fills it with the tint color.
                DrawableCompat.SetTintMode(drawable, PorterDuff.Mode.SrcIn);
            }
            return drawable;
        }

        /// <summary>
        /// Returns the drawable inside a wrapper such as the one TintDrawable creates.
        /// </summary>
        public static Object UnwrapDrawable(Drawable drawable)
        {
            return DrawableCompat.Unwrap(drawable);
        }
    }
}
