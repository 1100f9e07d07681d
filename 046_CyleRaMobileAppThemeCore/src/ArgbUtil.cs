/*
 * Packs and edits 32-bit colours with alpha in the top byte, then red, green and blue. Colours can
 * be built from byte channels or from 0-to-1 channels. Darken and Lighten share one brightness
 * shift that adds the same offset to red, green and blue and keeps alpha unchanged.
 */
using System;

namespace CyleRa.Mobile.AppTheme.Core
{
    public static class ArgbUtil
    {
        public static uint GetArgb(byte alpha, byte red, byte green, byte blue)
        {
            return (uint)alpha << 24
                   | (uint)red << 16
                   | (uint)green << 8
                   | blue;
        }

        public static uint GetArgb(double red, double green, double blue, double alpha = 1.0)
        {
            // Scales a 0-to-1 channel to a byte by truncation, so 1.0 gives 255 and 0.5 gives 127.
            Func<double, byte> convert = value => (byte)(value * 255);
            return GetArgb(convert(alpha), convert(red), convert(green), convert(blue));
        }

        public static uint GetArgbFromWhite(double white, double alpha = 1.0) => GetArgb(white, white, white, alpha);

        public static uint Darken(this uint argb, double amount) => OffsetBrightness(argb, -Math.Abs(amount));
        public static uint Lighten(this uint argb, double amount) => OffsetBrightness(argb, Math.Abs(amount));

        public static uint SetAlpha(this uint argb, double alpha) => SetAlpha(argb, (byte)(alpha * 255));

        public static uint SetAlpha(this uint argb, byte alpha)
        {
            argb &= 0xffffff; // clear A
            // Example: 0x80FF0000 with alpha 255 becomes 0xFFFF0000.
            argb |= (uint)alpha << 24;
            return argb;
        }

        private static byte GetA(this uint argb) => (byte)(argb >> 24);
        private static byte GetR(this uint argb) => (byte)(argb >> 16);
        private static byte GetG(this uint argb) => (byte)(argb >> 8);
        private static byte GetB(this uint argb) => (byte)argb;

        private static uint OffsetBrightness(this uint argb, double amount)
        {
            // Amounts beyond ±1 are capped, so the offset stays within ±255.
            amount = Clamp(amount, -1.0, +1.0);

            var A = argb.GetA();

            var R = argb.GetR();
            var G = argb.GetG();
            var B = argb.GetB();

            // Example: 0xFF808080 lightened by 0.1 gets an offset of 25 and becomes 0xFF999999.
            // Darkened by 0.6 it gets -153, so 128 - 153 clamps to 0 and the result is 0xFF000000.
            var amt = (short)(255 * amount);

            R = Clamp(R + amt);
            G = Clamp(G + amt);
            B = Clamp(B + amt);

            return GetArgb(A, R, G, B);
        }

        private static byte Clamp(int value) => (byte)(value > 255 ? 255 : (value < 0 ? 0 : value));

        private static double Clamp(double value, double min, double max) => value > max ? max : (value < min ? min : value);
    }
}
