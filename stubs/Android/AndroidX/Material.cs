// Stand-in for AndroidX CardView, AppCompat SwitchCompat's thumb and track drawables, and Android
// Drawable colour filters given as a colour and mode. Nothing is drawn. Only the members that the
// project's files call.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;

namespace AndroidX.AppCompat.Widget
{
    public partial class SwitchCompat
    {
        public virtual global::Android.Graphics.Drawables.Drawable ThumbDrawable { get; set; } = new global::Android.Graphics.Drawables.ColorDrawable (global::Android.Graphics.Color.White);

        public virtual global::Android.Graphics.Drawables.Drawable TrackDrawable { get; set; } = new global::Android.Graphics.Drawables.ColorDrawable (global::Android.Graphics.Color.Black);
    }
}

namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable
    {
        /// <summary>The colour filter last set as a colour and mode.</summary>
        public Color FilterColor { get; private set; }

        public PorterDuff.Mode FilterMode { get; private set; }

        public virtual void SetColorFilter (Color color, PorterDuff.Mode mode)
        {
            FilterColor = color;
            FilterMode = mode;
        }
    }
}

namespace AndroidX.CardView.Widget
{
    [Register ("androidx/cardview/widget/CardView", DoNotGenerateAcw = true)]
    public partial class CardView : global::Android.Widget.FrameLayout
    {
        public CardView (Context context) : base (context)
        {
        }

        public CardView (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        protected CardView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}
