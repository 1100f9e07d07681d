// Stand-in for Mono.Android's Color.ParseColor and ImageView.SetImageBitmap. Only the members that
// the project's files call.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public partial struct Color
    {
        /// <summary>
        /// Reads "#RRGGBB" or "#AARRGGBB" (alpha first, as Android writes it); anything else
        /// throws, as on a device.
        /// </summary>
        public static Color ParseColor (string colorString)
        {
            if (colorString != null && colorString.Length > 1 && colorString [0] == '#') {
                uint value;
                var hex = colorString.Substring (1);
                if ((hex.Length == 6 || hex.Length == 8) && uint.TryParse (hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value)) {
                    if (hex.Length == 6)
                        value |= 0xFF000000;
                    return new Color (unchecked ((int) value));
                }
            }
            throw new Java.Lang.IllegalArgumentException ("Unknown color");
        }
    }
}

namespace Android.Widget
{
    public partial class ImageView
    {
        /// <summary>Shows the bitmap (as a bitmap drawable); null clears the image.</summary>
        public virtual void SetImageBitmap (Android.Graphics.Bitmap bm)
        {
            SetImageDrawable (bm == null ? null : new Android.Graphics.Drawables.BitmapDrawable (bm));
        }
    }
}
