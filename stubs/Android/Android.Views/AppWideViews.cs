// Stand-in for more of Mono.Android, AndroidX and Material that Compete's app-wide views (038) use:
// a recycler view's child positions, the over-scroller's fling (nothing scrolls: a fling ends at
// once), tagged children and z order, a view's property animator (Start sets the end values at once
// and tells the listener), theme attributes (the host theme resolves none, so callers keep their
// own look), the view foreground, a view's drawable state (empty: the host keeps no pressed or
// focused state) and text paint's, paint's fake bold and skew, AppCompat's text view and Material's
// range slider (its values kept as set). Only the members the project's files call.
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public partial class RecyclerView
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public virtual int GetChildLayoutPosition (View child) => GetChildViewHolder (child)?.AdapterPosition ?? NoPosition;

        public virtual int GetChildAdapterPosition (View child) => GetChildViewHolder (child)?.AdapterPosition ?? NoPosition;
    }
}

namespace Android.Widget
{
    public partial class OverScroller
    {
        public virtual bool IsFinished => true;

        public virtual void ForceFinished (bool finished)
        {
        }

        public virtual void Fling (int startX, int startY, int velocityX, int velocityY, int minX, int maxX, int minY, int maxY)
        {
        }
    }
}

namespace Android.Animation
{
    public abstract partial class Animator
    {
        [Register ("android/animation/Animator$AnimatorListener", "", "Android.Animation.Animator/IAnimatorListenerInvoker")]
        public partial interface IAnimatorListener : IJavaObject, Java.Interop.IJavaPeerable
        {
            void OnAnimationCancel (Animator animation);
            void OnAnimationEnd (Animator animation);
            void OnAnimationRepeat (Animator animation);
            void OnAnimationStart (Animator animation);
        }
    }
}

namespace Android.Views
{
    public partial class View
    {
        ViewPropertyAnimator animator;

        public virtual float Z { get; set; }

        public virtual void SetZ (float z) => Z = z;

        public virtual Drawable Foreground { get; set; }

        /// <summary>The host keeps no pressed or focused states: an empty state set.</summary>
        public int[] GetDrawableState () => new int[0];

        public virtual ViewPropertyAnimator Animate () => animator ??= new ViewPropertyAnimator (this);

        public virtual View FindViewWithTag (Java.Lang.Object tag)
        {
            if (Equals (Tag, tag))
                return this;
            if (this is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++) {
                    var found = group.GetChildAt (i)?.FindViewWithTag (tag);
                    if (found != null)
                        return found;
                }
            return null;
        }
    }

    public abstract partial class ViewGroup
    {
        public virtual bool ClipToPadding { get; set; } = true;

        public virtual void SetClipToPadding (bool clipToPadding) => ClipToPadding = clipToPadding;

        /// <summary>Moves the child to the end of the children, on top of the others.</summary>
        public virtual void BringChildToFront (View child)
        {
            if (child?.Parent != this)
                return;
            RemoveView (child);
            AddView (child);
        }
    }

    [Register ("android/view/ViewPropertyAnimator", DoNotGenerateAcw = true)]
    public partial class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View view;
        float? alpha;
        Animator.IAnimatorListener listener;

        internal ViewPropertyAnimator (View view)
        {
            this.view = view;
        }

        public virtual long Duration { get; private set; } = 300;

        public virtual ViewPropertyAnimator SetDuration (long duration)
        {
            Duration = duration;
            return this;
        }

        public virtual ViewPropertyAnimator SetListener (Animator.IAnimatorListener listener)
        {
            this.listener = listener;
            return this;
        }

        public virtual ViewPropertyAnimator Alpha (float value)
        {
            alpha = value;
            return this;
        }

        public virtual void Start ()
        {
            var end = listener;
            listener = null;
            end?.OnAnimationStart (null);
            if (alpha.HasValue)
                view.Alpha = alpha.Value;
            alpha = null;
            end?.OnAnimationEnd (null);
        }
    }
}

namespace Android.Content.Res
{
    public partial class Resources
    {
        public sealed partial class Theme
        {
            /// <summary>The host theme defines no attributes, so none resolves.</summary>
            public bool ResolveAttribute (int resid, Android.Util.TypedValue outValue, bool resolveRefs) => false;
        }
    }
}

namespace Android.Util
{
    public partial class TypedValue
    {
        public int ResourceId;
    }
}

namespace Android.Graphics
{
    public partial class Typeface
    {
        public virtual TypefaceStyle Style { get; internal set; }
    }

    public partial class Paint
    {
        public virtual bool FakeBoldText { get; set; }

        public virtual float TextSkewX { get; set; }

        public virtual Typeface Typeface { get; private set; }

        public virtual Typeface SetTypeface (Typeface typeface) => Typeface = typeface;
    }
}

namespace AndroidX.AppCompat.Widget
{
    [Register ("androidx/appcompat/widget/AppCompatTextView", DoNotGenerateAcw = true)]
    public partial class AppCompatTextView : Android.Widget.TextView
    {
        public AppCompatTextView (Context context) : base (context) { }
        public AppCompatTextView (Context context, IAttributeSet attrs) : base (context, attrs) { }
        public AppCompatTextView (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs) { }
        protected AppCompatTextView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}

namespace Google.Android.Material.Slider
{
    [Register ("com/google/android/material/slider/RangeSlider", DoNotGenerateAcw = true)]
    public partial class RangeSlider : global::Android.Views.View
    {
        public RangeSlider (Context context) : base (context) { }
        public RangeSlider (Context context, IAttributeSet attrs) : base (context, attrs) { }

        public virtual IList<Java.Lang.Float> Values { get; set; } = new List<Java.Lang.Float> ();
    }
}
