/*
 * Extension methods that recolor a switch by replacing the tint of its track and thumb with a
 * two-state color list: one color when checked and a fallback for every other state. The AndroidX
 * SwitchCompat variants pass compat true, which makes the checked track color partly transparent.
 * The framework Switch variant keeps it opaque. The button-color variant takes its base color from
 * a color resource resolved through the switch's context instead of the default accent. A null
 * switch is skipped.
 */
using System.Runtime.CompilerServices;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics;
using Java.Lang;
using CyleRa.Mobile.AppTheme.Droid;

namespace CyleRa.CoursePlay.Droid.Util
{
    public static class SwitchCompatStyles
    {
        public static void SetPrimaryStyle(this SwitchCompat switchCompat)
        {
            if (switchCompat != null)
            {
                switchCompat.TrackDrawable = GetDrawable(switchCompat.TrackDrawable, dot: false, compat: true);
                switchCompat.ThumbDrawable = GetDrawable(switchCompat.ThumbDrawable, dot: true, compat: true);
            }
        }

        public static void SetButtonColorStyle(this SwitchCompat switchCompat)
        {
            if (switchCompat != null)
            {
                var orangeColor =
                    new Color(ContextCompat.GetColor(switchCompat.Context, Resource.Color.hot_deals_orange));
                switchCompat.TrackDrawable = GetDrawable(switchCompat.TrackDrawable, dot: false, compat: true, baseColor: orangeColor);
                switchCompat.ThumbDrawable = GetDrawable(switchCompat.ThumbDrawable, dot: true, compat: true, baseColor: orangeColor);
            }
        }

        public static void SetPrimaryStyle(this Switch switchCompat)
        {
            if (switchCompat != null)
            {
                switchCompat.TrackDrawable = GetDrawable(switchCompat.TrackDrawable);
                switchCompat.ThumbDrawable = GetDrawable(switchCompat.ThumbDrawable, dot: true);
            }
        }

        /// <summary>
        /// Tints the given drawable in place and returns the same instance, so callers assign it
        /// straight back to the switch. The drawable must be non-null. With no base color the
        /// accent is used.
        /// </summary>
        private static Drawable GetDrawable(Drawable baseDraw, bool dot = false, bool compat = false, Color? baseColor = null)
        {
            // Order matters: a ColorStateList takes the first entry whose states match, and the
            // empty set matches every state, so it has to stay last as the fallback.
            var states = new int[][]
            {
                new[] { Android.Resource.Attribute.StateChecked },
                new int[] { }
            };

            if (baseColor == null)
                baseColor = DroidColors.Accent;

            // Only the compat track is made translucent, at alpha 180 of 255 (about 70%). An
            // opaque accent becomes a see-through track, while the thumb keeps the opaque color.
            if (compat && !dot)
            {
                baseColor = new Color(ColorUtils.SetAlphaComponent((int)baseColor.Value, 180));
            }

            // The unchecked color depends on the part: tracks get ControlDisabled and thumbs get
            // ControlNormalTertiary.
            var colorList = new ColorStateList(states, new int[]
            {
                (int) baseColor.Value,
                (int) (!dot ? DroidColors.ControlDisabled : DroidColors.ControlNormalTertiary),
            });
            baseDraw.SetTintList(colorList);

            return baseDraw;
        }

    }
}
