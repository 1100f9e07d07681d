/*
 * Resolves colors from resources or theme attributes, tints drawables, styles play-style options
 * by selection and formats colors as hex text.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using AndroidX.AppCompat.Content.Res;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Droid;
using Java.Lang;
using Color = Android.Graphics.Color;

namespace CyleRa.Droid.Util
{
    public static class ColorUtil
    {
        public static Color GetColorFromResource(Context context, int resourceId)
        {
            // Wraps the packed ARGB int from ContextCompat in a Color.
            int color = ContextCompat.GetColor(context, resourceId);
            return new Color(color);
        }
        public static Android.Graphics.Drawables.Drawable TintBackgroundResource(Context context, int resourceId, int colorResourceId)
        {
            var color = GetColorFromResource(context, colorResourceId);
            var drawable = AppCompatResources.GetDrawable(context, resourceId);

            // Wrapping lets DrawableCompat apply the tint; the wrapped drawable, not the original,
            // is returned.
            var wrapDrawable = DrawableCompat.Wrap(drawable);
            DrawableCompat.SetTint(wrapDrawable, color);
            return wrapDrawable;
        }
        public static Color GetColorFromTheme(Context context, int resourceId)
        {
            var typedValue = new TypedValue();
            var theme = context.Theme;
            // The attribute is resolved with reference following on, and the resulting resource id
            // is then read as a color, so the attribute must point at a color resource.
            theme.ResolveAttribute(resourceId, typedValue, true);
            var color = ContextCompat.GetColor(context, typedValue.ResourceId);
            return new Color(color);
        }


        public static void OptionsPlayStyle(this Mobile.Social.Droid.ProfileScreen.Controls.PlayStyleOptionsView ops)
        {
            // Each child is styled by its Selected flag, applied to the text view with the
            // solid_option_buttonPrimary id inside it.
            for (int i = 0; i < ops.ChildCount; i++)
            {
                var viewChild = ops.GetChildAt(i);
                if (viewChild.Selected)
                {

                    TextViewStyles.SetOvalAccentSelectedStyle(viewChild.FindViewById<Android.Widget.TextView>(Resource.Id.solid_option_buttonPrimary));
                }
                else
                {

                    TextViewStyles.SetOvalAccentNoSelectedStyle(viewChild.FindViewById<Android.Widget.TextView>(Resource.Id.solid_option_buttonPrimary));
                }
            }
        }

        public static string ColorToHashText(int color)
        {
            // ToHexString gives eight ARGB digits for an opaque color and Substring(2) drops the
            // alpha: 0xFF3366CC gives ff3366cc, then #3366cc.
            return "#" + Integer.ToHexString(color).Substring(2);
        }

    }

}
