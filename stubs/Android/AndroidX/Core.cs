// Stand-in for AndroidX Core (AndroidX.Core.Content, AndroidX.Core.Graphics.Drawable,
// AndroidX.Core.View) and AndroidX Interpolator. Only the members that the project's files call.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace AndroidX.Core.Content
{
    [Register ("androidx/core/content/ContextCompat", DoNotGenerateAcw = true)]
    public partial class ContextCompat : Java.Lang.Object
    {
        /// <summary>The colour resource's ARGB value.</summary>
        public static int GetColor (Context context, int id)
        {
            return context.Resources.GetColor (id);
        }
    }
}

namespace AndroidX.Core.Graphics.Drawable
{
    /// <summary>
    /// Tints drawables: a wrapped drawable keeps the tint colour and mode it was given.
    /// </summary>
    [Register ("androidx/core/graphics/drawable/DrawableCompat", DoNotGenerateAcw = true)]
    public partial class DrawableCompat : Java.Lang.Object
    {
        public static Android.Graphics.Drawables.Drawable Wrap (Android.Graphics.Drawables.Drawable drawable)
        {
            return drawable is TintedDrawable ? drawable : new TintedDrawable (drawable);
        }

        public static Java.Lang.Object Unwrap (Android.Graphics.Drawables.Drawable drawable)
        {
            return drawable is TintedDrawable tinted ? tinted.Wrapped : drawable;
        }

        public static void SetTint (Android.Graphics.Drawables.Drawable drawable, int tint)
        {
            if (drawable is TintedDrawable tinted)
                tinted.Tint = tint;
        }

        public static void SetTintMode (Android.Graphics.Drawables.Drawable drawable, PorterDuff.Mode tintMode)
        {
            if (drawable is TintedDrawable tinted)
                tinted.TintMode = tintMode;
        }
    }

    public sealed class TintedDrawable : Android.Graphics.Drawables.Drawable
    {
        public TintedDrawable (Android.Graphics.Drawables.Drawable wrapped)
        {
            Wrapped = wrapped;
        }

        public Android.Graphics.Drawables.Drawable Wrapped { get; private set; }
        public int? Tint { get; internal set; }
        public PorterDuff.Mode TintMode { get; internal set; }
    }
}

namespace AndroidX.Core.View
{
    [Register ("androidx/core/view/ViewCompat", DoNotGenerateAcw = true)]
    public partial class ViewCompat : Java.Lang.Object
    {
        public const int ScrollAxisNone = 0;
        public const int ScrollAxisHorizontal = 1;
        public const int ScrollAxisVertical = 2;
    }
}

namespace AndroidX.Interpolator.View.Animation
{
    /// <summary>
    /// The material "fast out, slow in" curve: the cubic Bezier (0.4, 0) (0.2, 1).
    /// </summary>
    [Register ("androidx/interpolator/view/animation/FastOutSlowInInterpolator", DoNotGenerateAcw = true)]
    public partial class FastOutSlowInInterpolator : Java.Lang.Object, Android.Views.Animations.IInterpolator
    {
        public float GetInterpolation (float input)
        {
            if (input <= 0)
                return 0;
            if (input >= 1)
                return 1;
            // Find the curve's t for x = input by bisection, then read y.
            double lo = 0, hi = 1, t = input;
            for (int i = 0; i < 30; i++) {
                t = (lo + hi) / 2;
                if (Bezier (t, 0.4, 0.2) < input)
                    lo = t;
                else
                    hi = t;
            }
            return (float) Bezier (t, 0, 1);
        }

        static double Bezier (double t, double p1, double p2)
        {
            var u = 1 - t;
            return 3 * u * u * t * p1 + 3 * u * t * t * p2 + t * t * t;
        }
    }
}
