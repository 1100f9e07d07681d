/*
 * Holds the animation progress shared by the chart views: the protected anim field, which
 * subclasses pass to their drawing calls, and StartAnimation, which drives anim from 0 to 100 and
 * redraws on every step. Each constructor calls the virtual Initialize, so subclass overrides run
 * from here as well as from their own constructors.
 */
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Java.Util;
using System;
using Com.Cylera.Amazingviews;
using Android.Runtime;
using Android.Util;

namespace Cylera.AmazingViews.Droid
{
    public class BaseAmazingView : View
    {
        protected int anim;

        #region CONSTRUCTORS
        public BaseAmazingView(IntPtr javaReference, JniHandleOwnership transfer): base(javaReference, transfer)
        {
            Initialize();
        }

        public BaseAmazingView(Context context) : base(context)
        {
            Initialize();
        }

        public BaseAmazingView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public BaseAmazingView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize();
        }

        public BaseAmazingView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            Initialize();
        }
        #endregion

        protected virtual void Initialize()
        {
            // 100 is the animator's end value, so a view that is never animated draws with the
            // same anim value as one whose animation has finished.
            anim = 100;
        }

        public virtual void StartAnimation(int duration = 700)
        {
            var animator = ValueAnimator.OfInt(0, 100);
            // Each frame writes the new progress and invalidates, so OnDraw picks up the
            // intermediate values in turn.
            animator.Update += (sender, e) => { anim = (int)e.Animation.AnimatedValue; Invalidate(); };
            animator.SetDuration(duration);
            animator.Start();
        }
    }
}
