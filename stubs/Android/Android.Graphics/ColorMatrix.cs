// Stand-in for Mono.Android's colour matrix filters (a saturation matrix kept as its 20 numbers),
// an image view's colour filter (kept as set, cleared on request) and a linear layout's gravity.
// Nothing is painted. Only the members Compete's app-wide screens (038) call.
using Android.Graphics;
using Android.Runtime;
using Android.Views;

namespace Android.Graphics
{
    [Register ("android/graphics/ColorMatrix", DoNotGenerateAcw = true)]
    public partial class ColorMatrix : Java.Lang.Object
    {
        public float[] Array { get; } = { 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 1, 0 };

        /// <summary>0 maps every colour to its grey (the luminance weights), 1 leaves it as it is.</summary>
        public virtual void SetSaturation (float sat)
        {
            float invSat = 1 - sat;
            float r = 0.213f * invSat, g = 0.715f * invSat, b = 0.072f * invSat;
            float[] m = { r + sat, g, b, 0, 0, r, g + sat, b, 0, 0, r, g, b + sat, 0, 0, 0, 0, 0, 1, 0 };
            m.CopyTo (Array, 0);
        }
    }

    [Register ("android/graphics/ColorMatrixColorFilter", DoNotGenerateAcw = true)]
    public partial class ColorMatrixColorFilter : ColorFilter
    {
        public ColorMatrixColorFilter (ColorMatrix matrix)
        {
            Matrix = (float[]) matrix.Array.Clone ();
        }

        public float[] Matrix { get; }
    }
}

namespace Android.Widget
{
    public partial class ImageView
    {
        public ColorFilter ColorFilter { get; private set; }

        public virtual void SetColorFilter (ColorFilter cf) => ColorFilter = cf;

        public virtual void ClearColorFilter ()
        {
            ColorFilter = null;
            ColorFilterColor = null;
        }
    }

    public partial class LinearLayout
    {
        public GravityFlags Gravity { get; private set; } = GravityFlags.Start | GravityFlags.Top;

        public virtual void SetGravity (GravityFlags gravity) => Gravity = gravity;
    }
}
