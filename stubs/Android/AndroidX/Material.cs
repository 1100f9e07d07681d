// Stand-in for AndroidX CardView, AppCompat SwitchCompat's thumb and track drawables, Android
// Drawable colour filters given as a colour and mode, view elevation and shadow colours, dialog
// fragment styles, and Material's BottomSheetDialog (the dialog a bottom sheet fragment shows,
// with its behaviour). Nothing is drawn. Only the members that the project's files call.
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

namespace AndroidX.CardView.Widget
{
    public partial class CardView
    {
        public Color CardBackgroundColor { get; private set; }

        public virtual float CardElevation { get; set; }

        public virtual void SetCardBackgroundColor (int color)
        {
            CardBackgroundColor = new Color (color);
        }
    }
}

namespace Android.Views
{
    public partial class View
    {
        public virtual float Elevation { get; set; }

        public Color OutlineAmbientShadowColor { get; private set; }

        public Color OutlineSpotShadowColor { get; private set; }

        public virtual void SetOutlineAmbientShadowColor (Color color) { OutlineAmbientShadowColor = color; }

        public virtual void SetOutlineSpotShadowColor (Color color) { OutlineSpotShadowColor = color; }
    }
}

namespace Google.Android.Material.BottomSheet
{
    /// <summary>The dialog a bottom sheet fragment shows: it carries the sheet's behaviour.</summary>
    [Register ("com/google/android/material/bottomsheet/BottomSheetDialog", DoNotGenerateAcw = true)]
    public partial class BottomSheetDialog : global::Android.App.Dialog
    {
        public BottomSheetDialog (Context context) : base (context)
        {
        }

        public BottomSheetBehavior Behavior { get; } = new BottomSheetBehavior ();
    }

    public partial class BottomSheetBehavior
    {
        public virtual bool Draggable { get; set; } = true;
    }

    public partial class BottomSheetDialogFragment
    {
        public override global::Android.App.Dialog OnCreateDialog (global::Android.OS.Bundle savedInstanceState)
        {
            return new BottomSheetDialog (Activity);
        }
    }
}
