// Stand-in for Mono.Android's RelativeLayout.LayoutParams, TextView gravity and text alignment,
// the window's background resource and the device's make and model (Build). Nothing is drawn or
// measured. Only the members that the project's files call.
using System;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public partial class RelativeLayout
    {
        [Register ("android/widget/RelativeLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new partial class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams (int width, int height) : base (width, height)
            {
            }

            protected LayoutParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }
        }
    }

    public partial class TextView
    {
        public virtual GravityFlags Gravity { get; set; } = GravityFlags.Top | GravityFlags.Start;
    }
}

namespace Android.Views
{
    public enum TextAlignment
    {
        Inherit = 0,
        Gravity = 1,
        TextStart = 2,
        TextEnd = 3,
        Center = 4,
        ViewStart = 5,
        ViewEnd = 6,
    }

    public partial class View
    {
        public virtual TextAlignment TextAlignment { get; set; } = TextAlignment.Gravity;
    }

    public partial class Window
    {
        /// <summary>The drawable resource last set as the window's background.</summary>
        public int BackgroundResource { get; private set; }

        public virtual void SetBackgroundDrawableResource (int resId)
        {
            BackgroundResource = resId;
        }
    }
}

namespace Android.OS
{
    public static partial class Build
    {
        public static string Manufacturer { get { return "CyleRa"; } }

        public static string Model { get { return "Host"; } }
    }
}
