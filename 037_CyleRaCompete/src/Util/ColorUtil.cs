using Splat;
using Xamarin.Essentials;

namespace CyleRa.Compete.Util
{
    public static class ColorUtil
    {
        /// <summary>
        /// The colour of a "#RRGGBB" or "#AARRGGBB" text (short forms too); each platform turns it
        /// into its own colour with ToNative.
        /// </summary>
        public static SplatColor GetColorFromHex(this string hex)
        {
            return SplatColor.FromArgb(ColorConverters.FromHex(hex).ToArgb());
        }
    }
}
