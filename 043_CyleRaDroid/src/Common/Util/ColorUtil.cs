/*
 * Parses color strings with Color.ParseColor and never throws: any failure gives transparent.
 */
using Android.Graphics;

namespace CyleRa.Droid.Common.Util
{
    public static class ColorUtil
    {
        public static Color GetColor(string hexString, float alpha = 1)
        {
            try
            {
                if(TryParseColor(hexString, out Color color))
                {
                    // Alpha is clamped to 0..1 and then scaled to a byte, with the fraction
                    // dropped: 0.5 gives 127, 2 gives 255 and -1 gives 0.
                    if (alpha > 1)
                    {
                        alpha = 1;
                    }
                    else if (alpha < 0)
                    {
                        alpha = 0;
                    }

                    unchecked
                    {
                        color.A = (byte) (alpha * 255);
                    }
                }

                // After a failed parse, color is already Transparent from TryParseColor and the
                // alpha is not applied.
                return color;
            }
            catch
            {
            }

            return Color.Transparent;
        }

        public static bool TryParseColor(string hexString, out Color color)
        {
            try
            {
                color = Color.ParseColor(hexString);
                
                return true;
            }
            catch
            {
            }

            color = Color.Transparent;

            return false;
        }
    }
}
