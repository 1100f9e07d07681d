/*
 * Slides a CoordinatorLayout child by animating its translationY. Scrolling content down moves the
 * child from 0 to MovementLength, and scrolling back up moves it back to 0. Only vertical nested
 * scrolls are accepted. IsShowing makes each direction start an animation once per change instead
 * of on every scroll step, and a running opposite animation is cancelled first.
 */
using System;
using Android.Runtime;
using Android.Animation;
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Core.View;
using AndroidX.Interpolator.View.Animation;
using Java.Lang;
using ObjectAnimator = Android.Animation.ObjectAnimator;

namespace CyleRa.Mobile.AppStyle.Droid
{
    /// <summary>
    /// The registered Java name, together with the (Context, IAttributeSet) constructor, lets a
    /// layout name this behavior.
    /// </summary>
    [Register("cylera.mobile.appstyle.droid.ScrollShowHideBehavior")]
    public class ScrollShowHideBehavior : CoordinatorLayout.Behavior
    {
        /// <summary>
        /// A distance in pixels, set to 250 dp at construction.
        /// </summary>
        public int MovementLength { get; set; }
        protected readonly float displayDensity;

        protected virtual int GetAnimationDuration(View view) => view.Context.Resources.GetInteger(Android.Resource.Integer.ConfigShortAnimTime);

        public ScrollShowHideBehavior(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            displayDensity = context.Resources.DisplayMetrics.Density;
            // Example: at density 2.0, 250 × 2.0 + 0.5 = 500.5, which truncates to 500 px.
            MovementLength = Dip2px(250);
        }

        /// <summary>
        /// Both animators are created on first use and reused afterwards, so the view and length
        /// passed on later calls are ignored.
        /// </summary>
        private ObjectAnimator hideAnimator;
        private ObjectAnimator showAnimator;
        private bool IsShowing = true;

        public override void OnNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View target, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed, int type)
        {
            base.OnNestedScroll(coordinatorLayout, child, target, dxConsumed, dyConsumed, dxUnconsumed, dyUnconsumed, type);
            if (child is View)
            {
                View view = child as View;
                // Positive dyConsumed means the content scrolled down, so the view is hidden.
                if (dyConsumed > 0 && IsShowing)
                {
                    var anim = GetShowAnimator(view, MovementLength);
                    if (anim.IsRunning)
                    {
                        anim.Cancel();
                    }
                    GetHideAnimator(view, MovementLength).Start();
                    IsShowing = false;
                }
                else if (dyConsumed < 0 && !IsShowing)
                {
                    var anim = GetHideAnimator(view, MovementLength);
                    if (anim.IsRunning)
                    {
                        anim.Cancel();
                    }
                    GetShowAnimator(view, MovementLength).Start();
                    IsShowing = true;
                }
            }
        }

        public override bool OnStartNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View directTargetChild, View target, int axes, int type)
        {
            // Returning false for other axes means this behavior receives no OnNestedScroll calls
            // for that scroll.
            return axes == ViewCompat.ScrollAxisVertical;
        }

        /// <summary>
        /// Adding 0.5 before the int cast rounds positive values to the nearest pixel.
        /// </summary>
        protected int Dip2px(float dip) => (int)(dip * displayDensity + 0.5f);

        protected virtual ObjectAnimator GetShowAnimator(View view, int movementLength)
        {
            if (showAnimator == null)
            {
                showAnimator = ObjectAnimator.OfFloat(view, "translationY", movementLength, 0);
                showAnimator.SetInterpolator(new FastOutSlowInInterpolator());
                showAnimator.SetDuration(GetAnimationDuration(view));
            }
            return showAnimator;
        }

        protected virtual ObjectAnimator GetHideAnimator(View view, int movementLength)
        {
            if (hideAnimator == null)
            {
                hideAnimator = ObjectAnimator.OfFloat(view, "translationY", 0, movementLength);
                hideAnimator.SetInterpolator(new FastOutSlowInInterpolator());
                hideAnimator.SetDuration(GetAnimationDuration(view));
            }
            return hideAnimator;
        }
    }
}
