// Stand-in for Splat.Drawing's Android conversion of System.Drawing.Color to the platform colour
// (the served Splat package no longer carries the drawing types). Only the member that the
// project's files call.
using Android.Graphics;

namespace Splat
{
    public static class SystemDrawingColorExtensions
    {
        public static Color ToNative(this System.Drawing.Color value)
        {
            return new Color(value.ToArgb());
        }
    }
}
