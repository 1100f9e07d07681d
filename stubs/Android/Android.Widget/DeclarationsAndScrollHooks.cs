// Stand-in for the Mono.Android and AndroidX declarations and views that Compete's app-wide screens
// (038) use: the broadcast receiver attribute (the manifest's receiver element), Java's deprecation
// mark, and the scroll views' scroll and fling hooks. Views keep their state;
// nothing is drawn or scrolled. Only the members the project's files call.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Content
{
    /// <summary>Declares a broadcast receiver (the manifest's receiver element).</summary>
    [AttributeUsage (AttributeTargets.Class)]
    public sealed partial class BroadcastReceiverAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
    }
}

namespace Java.Lang
{
    [AttributeUsage (AttributeTargets.All)]
    public sealed partial class DeprecatedAttribute : Attribute
    {
    }
}

namespace Android.Widget
{
    public partial class ScrollView
    {
        public ScrollView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
        public ScrollView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
        protected ScrollView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        /// <summary>A fling of the given speed (pixels per second); the host scrolls nothing.</summary>
        public virtual void Fling (int velocityY)
        {
        }
    }

    [Register ("android/widget/HorizontalScrollView", DoNotGenerateAcw = true)]
    public partial class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView (Context context) : base (context) { }
        public HorizontalScrollView (Context context, IAttributeSet attrs) : base (context, attrs) { }
        public HorizontalScrollView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr) { }
        public HorizontalScrollView (Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes) { }
        protected HorizontalScrollView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

        public virtual void Fling (int velocityX)
        {
        }
    }
}

namespace Android.Views
{
    public partial class View
    {
        /// <summary>Runs when the view's scroll position changes (left, top, old left, old top).</summary>
        protected virtual void OnScrollChanged (int l, int t, int oldl, int oldt)
        {
        }
    }
}
