// Stand-in for Mono.Android's link taps in text (LinkMovementMethod.OnTouchEvent, URLSpan,
// Spannable.GetSpans, TextView.Layout and its total padding, MotionEvent.GetX/GetY). Nothing is
// measured: the text layout maps every point to line 0, offset 0. Only the members the project's
// files call.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.Text.Method
{
    public partial class ScrollingMovementMethod
    {
        /// <summary>Nothing scrolls on the host, so the event is not handled.</summary>
        public virtual bool OnTouchEvent (TextView widget, ISpannable buffer, MotionEvent e)
        {
            return false;
        }
    }
}

namespace Android.Text
{
    public partial interface ISpannable
    {
        /// <summary>The spans of the given type that cover [start, end].</summary>
        Java.Lang.Object [] GetSpans (int start, int end, Java.Lang.Class type) => Array.Empty<Java.Lang.Object> ();
    }

    public partial class SpannableString
    {
        public Java.Lang.Object [] GetSpans (int start, int end, Java.Lang.Class type)
        {
            return Spans.Where (s => s.Start <= start && s.End >= end && (type?.ManagedType == null || type.ManagedType.IsInstanceOfType (s.What)))
                .Select (s => s.What).ToArray ();
        }
    }

    /// <summary>The text's layout on screen; the host measures nothing, so all points are at line 0, offset 0.</summary>
    [Register ("android/text/Layout", DoNotGenerateAcw = true)]
    public partial class Layout : Java.Lang.Object
    {
        public virtual int GetLineForVertical (int vertical) { return 0; }

        public virtual int GetOffsetForHorizontal (int line, float horiz) { return 0; }
    }
}

namespace Android.Text.Style
{
    /// <summary>A link: tapping it opens its URL.</summary>
    [Register ("android/text/style/URLSpan", DoNotGenerateAcw = true)]
    public partial class URLSpan : ClickableSpan
    {
        public URLSpan (string url)
        {
            URL = url;
        }

        public virtual string URL { get; }

        public override void OnClick (View widget)
        {
        }
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        public virtual global::Android.Text.Layout Layout { get; } = new global::Android.Text.Layout ();

        public virtual int TotalPaddingLeft => PaddingLeft;

        public virtual int TotalPaddingTop => PaddingTop;
    }
}

namespace Android.Views
{
    public sealed partial class MotionEvent
    {
        /// <summary>Views are not placed on the host, so the view's point is the screen point.</summary>
        public float GetX () { return RawX; }

        public float GetY () { return RawY; }
    }
}

namespace Java.Lang
{
    public sealed partial class Class
    {
        internal Type ManagedType => type;
    }
}

namespace Android.Views
{
    [Register ("android/view/Gravity", DoNotGenerateAcw = true)]
    public partial class Gravity : Java.Lang.Object
    {
        /// <summary>True when the gravity names a vertical placement.</summary>
        public static bool IsVertical (GravityFlags gravity)
        {
            return gravity > 0 && (gravity & GravityFlags.VerticalGravityMask) != 0;
        }
    }
}

namespace Android.Text
{
    public partial class Layout
    {
        /// <summary>Nothing is drawn on the host.</summary>
        public virtual void Draw (Android.Graphics.Canvas canvas)
        {
        }
    }
}

namespace Android.Graphics
{
    public partial class Canvas
    {
        /// <summary>Nothing is drawn on the host, so moving and turning the canvas change nothing.</summary>
        public virtual void Translate (float dx, float dy)
        {
        }

        public virtual void Rotate (float degrees)
        {
        }
    }
}

namespace Android.Widget
{
    public partial class TextView
    {
        public virtual int CompoundPaddingLeft => PaddingLeft;

        public virtual int ExtendedPaddingTop => PaddingTop;
    }
}

namespace Google.Android.Material.Tabs
{
    /// <summary>Joins a TabLayout to a ViewPager2: each page gets a tab the strategy titles.</summary>
    [Register ("com/google/android/material/tabs/TabLayoutMediator", DoNotGenerateAcw = true)]
    public partial class TabLayoutMediator : Java.Lang.Object
    {
        [Register ("com/google/android/material/tabs/TabLayoutMediator$TabConfigurationStrategy", "", "Google.Android.Material.Tabs.TabLayoutMediator/ITabConfigurationStrategyInvoker")]
        public partial interface ITabConfigurationStrategy : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnConfigureTab (TabLayout.Tab tab, int position);
        }
    }
}

namespace Android.Provider
{
    /// <summary>The call log's contract; nothing of it is called.</summary>
    [Register ("android/provider/CallLog", DoNotGenerateAcw = true)]
    public partial class CallLog : Java.Lang.Object
    {
    }
}

namespace Com.Airbnb.Lottie
{
    public partial class LottieAnimationView
    {
        readonly List<global::Android.Animation.Animator.IAnimatorListener> animatorListeners = new List<global::Android.Animation.Animator.IAnimatorListener> ();

        /// <summary>The listeners told of the animation's start and end.</summary>
        public IList<global::Android.Animation.Animator.IAnimatorListener> AnimatorListeners => animatorListeners.AsReadOnly ();

        public virtual void AddAnimatorListener (global::Android.Animation.Animator.IAnimatorListener listener)
        {
            animatorListeners.Add (listener);
        }
    }
}

namespace Android.Views
{
    public abstract partial class ViewGroup
    {
        /// <summary>Nothing is animated on the host.</summary>
        public virtual void ScheduleLayoutAnimation ()
        {
        }
    }
}

namespace Android.Views
{
    public partial interface IMenuItem
    {
        /// <summary>The item's title and enabled state; the host draws no menus, so they are taken and not shown.</summary>
        IMenuItem SetTitle (string title) => this;

        IMenuItem SetEnabled (bool enabled) => this;
    }
}
