// Stands in for Mono.Android's TextView.SetTextAppearance and TextView.PaintFlags (with the
// Android.Graphics.PaintFlags values), and CompoundButton.ButtonTintList: the view keeps the
// appearance style, paint flags and tint it was given; nothing is drawn.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;

namespace Android.Graphics
{
    [Flags]
    public enum PaintFlags
    {
        UnderlineText = 8,
        StrikeThruText = 16,
        SubpixelText = 128,
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        public virtual PaintFlags PaintFlags { get; set; }

        /// <summary>The style resource of the last text appearance set.</summary>
        public int TextAppearanceResId { get; private set; }

        public virtual void SetTextAppearance (int resId) => TextAppearanceResId = resId;

        public virtual void SetTextAppearance (Context context, int resId) => TextAppearanceResId = resId;
    }

    public abstract partial class CompoundButton
    {
        public virtual ColorStateList ButtonTintList { get; set; }
    }
}
