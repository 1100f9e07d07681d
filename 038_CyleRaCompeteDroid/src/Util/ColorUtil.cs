/*
 * Colour helpers: resolving a colour resource, parsing a hex string into a Splat colour, and
 * tinting a SwitchCompat's thumb and track for its on and off states. The three tint helpers
 * differ only in where the Context comes from and which resource colours the track.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using Splat;
using Color = Android.Graphics.Color;

namespace CyleRa.Compete.Droid.Util
{
    public static class ColorUtil
    {
        public static Color GetColorFromResource(Context context, int resourceId)
        {
            // ContextCompat.GetColor resolves the resource against the context's theme on any API
            // level and returns the packed ARGB int that Color wraps.
            return new Color(ContextCompat.GetColor(context, resourceId));
        }

        /// <summary>
        /// The colour of a "#RRGGBB" or "#AARRGGBB" text (short forms too); ToNative makes it an
        /// Android colour.
        /// </summary>
        public static SplatColor GetColorFromHex(this string hex)
        {
            // Parsing goes through Xamarin.Essentials into a System.Drawing colour, which is
            // copied into SplatColor by its packed ARGB int, so the alpha channel survives.
            return SplatColor.FromArgb(Xamarin.Essentials.ColorConverters.FromHex(hex).ToArgb());
        }

        public static void SetTintColor(this SwitchCompat switchCompact, Context context, bool active)
        {
            if (active)
            {
                // SrcAtop paints the colour only over the drawable's opaque pixels, keeping its
                // shape.
                switchCompact.ThumbDrawable.SetColorFilter(GetColorFromResource(context, Resource.Color.color_white), PorterDuff.Mode.SrcAtop);
                switchCompact.TrackDrawable.SetColorFilter(GetColorFromResource(context, Resource.Color.color_button_blue), PorterDuff.Mode.SrcAtop);
            }
            else
            {
                // When inactive only the thumb is re-tinted. The track keeps whatever filter it
                // already had, so turning a switch off after it was on leaves the blue track
                // filter in place.
                switchCompact.ThumbDrawable.SetColorFilter(GetColorFromResource(context, Resource.Color.color_storm_gray), PorterDuff.Mode.SrcAtop);
            }
        }

        public static void SetTintColor(this SwitchCompat switchCompact, bool active)
        {
            // Uses the application context from the current-activity plugin instead of a caller's
            // context, so colours resolve without an activity theme.
            var context = Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext;

            if (active)
            {
                switchCompact.ThumbDrawable.SetColorFilter(GetColorFromResource(context, Resource.Color.color_white), PorterDuff.Mode.SrcAtop);
                switchCompact.TrackDrawable.SetColorFilter(GetColorFromResource(context, Resource.Color.color_button_blue), PorterDuff.Mode.SrcAtop);
            }
            else
            {
                switchCompact.ThumbDrawable.SetColorFilter(GetColorFromResource(context, Resource.Color.color_storm_gray), PorterDuff.Mode.SrcAtop);
            }
        }

        /// <summary>
        /// As SetTintColor, with the track in the Compete gold when active.
        /// </summary>
        public static void SetTintColorGoldCompete(this SwitchCompat switchCompact, bool active)
        {
            // As in SetTintColor, the inactive case tints only the thumb and leaves the gold track
            // filter as it was.
            var context = Plugin.CurrentActivity.CrossCurrentActivity.Current.AppContext;

            if (active)
            {
                switchCompact.ThumbDrawable.SetColorFilter(GetColorFromResource(context, Resource.Color.color_white), PorterDuff.Mode.SrcAtop);
                switchCompact.TrackDrawable.SetColorFilter(GetColorFromResource(context, Resource.Color.gold), PorterDuff.Mode.SrcAtop);
            }
            else
            {
                switchCompact.ThumbDrawable.SetColorFilter(GetColorFromResource(context, Resource.Color.color_storm_gray), PorterDuff.Mode.SrcAtop);
            }
        }
    }
}
