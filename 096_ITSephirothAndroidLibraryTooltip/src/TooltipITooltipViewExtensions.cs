/*
 * Lets a plain string be passed to a tooltip view's SetText by wrapping it in a temporary Java
 * string.
 */
using Java.Lang;
using System;

namespace IT.Sephiroth.Android.Library.Tooltip
{
    public static class TooltipITooltipViewExtensions
    {
        public static void SetText(this Tooltip.ITooltipView self, string p0)
        {
            // A null string is passed on as null, so no Java object is created or disposed.
            var __p0 = p0 == null ? null : new Java.Lang.String(p0);
            self.SetText((Java.Lang.ICharSequence)__p0);
            if (__p0 != null)
                __p0.Dispose();
        }
    }
}
