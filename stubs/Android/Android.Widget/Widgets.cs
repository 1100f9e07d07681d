// Stand-in for Mono.Android's Android.Widget views. Views keep their state (text, visibility,
// enabled, checked, listeners, children); nothing is drawn or measured. Only the members that the
// project's files call.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    [Register ("android/widget/FrameLayout", DoNotGenerateAcw = true)]
    public partial class FrameLayout : ViewGroup
    {
        public FrameLayout (Context context) : base (context)
        {
        }

        public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs)
        {
        }

        public FrameLayout (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
        {
        }

        public FrameLayout (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
        {
        }

        protected FrameLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        [Register ("android/widget/FrameLayout$LayoutParams", DoNotGenerateAcw = true)]
        public new partial class LayoutParams : ViewGroup.MarginLayoutParams
        {
            public LayoutParams (int width, int height) : base (width, height)
            {
            }

            public LayoutParams (int width, int height, GravityFlags gravity) : base (width, height)
            {
                Gravity = gravity;
            }

            public LayoutParams (ViewGroup.LayoutParams source) : base (source)
            {
            }

            protected LayoutParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    [Register ("android/widget/OverScroller", DoNotGenerateAcw = true)]
    public partial class OverScroller : Java.Lang.Object
    {
        public OverScroller (Context context)
        {
        }

        protected OverScroller (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}

namespace Android.Views
{
    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        Left = 3,
        Top = 48,
        Right = 5,
        Bottom = 80,
        CenterHorizontal = 1,
        CenterVertical = 16,
        Center = 17,
        Start = 8388611,
        End = 8388613,
        HorizontalGravityMask = 7,
        VerticalGravityMask = 112,
    }
}
