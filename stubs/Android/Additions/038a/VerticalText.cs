// Stand-in for the Mono.Android members that Compete's rotated text view (038 VerticalTextView,
// used by the scorecard's player rows) uses: Gravity.IsVertical, the canvas translate and rotate
// (nothing is drawn here, so they change nothing), a text view's compound and extended paddings
// (no compound drawables or extra spacing here, so the view's own padding) and its text layout
// (the host never lays text out, so there is none: null, as a text view answers before layout).
// Only the members the project's files call.
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
    [Register ("android/view/Gravity", DoNotGenerateAcw = true)]
    public partial class Gravity : Java.Lang.Object
    {
        public static bool IsVertical (GravityFlags gravity)
        {
            return gravity > 0 && (gravity & GravityFlags.VerticalGravityMask) != 0;
        }
    }
}

namespace Android.Graphics
{
    public partial class Canvas
    {
        public virtual void Translate (float dx, float dy)
        {
        }

        public virtual void Rotate (float degrees)
        {
        }
    }
}

namespace Android.Text
{
    [Register ("android/text/Layout", DoNotGenerateAcw = true)]
    public abstract partial class Layout : Java.Lang.Object
    {
        public virtual void Draw (Canvas canvas)
        {
        }
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        public virtual global::Android.Text.Layout Layout => null;

        public virtual int CompoundPaddingLeft => PaddingLeft;

        public virtual int ExtendedPaddingTop => PaddingTop;
    }
}
