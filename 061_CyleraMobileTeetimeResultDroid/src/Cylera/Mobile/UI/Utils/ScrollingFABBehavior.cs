/*
 * Slides the child view off the bottom of the screen during a vertical nested scroll toward the
 * content's end, and slides it back when the scroll reverses. CoordinatorLayout first asks
 * OnStartNestedScroll, which accepts only vertical scrolls, then reports each step to
 * OnNestedScroll. One animator per direction is created on first use and reused after that. The
 * visible flag makes each direction animate only once until the opposite scroll happens.
 */
using Android.Animation;
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Core.View;
using AndroidX.Interpolator.View.Animation;
using Java.Lang;

namespace Cylera.Mobile.UI.Utils
{
    [Android.Runtime.Register("cylera.mobile.ui.utils.ScrollingFABBehavior")]
    public class ScrollingFABBehavior : CoordinatorLayout.Behavior
    {
        public ScrollingFABBehavior(Context context, IAttributeSet att) : base(context, att)
        {
            this.context = context;
            // The travel distance is 250 dp in pixels, fixed at construction; at density 2.0 it is
            // 500 px.
            move = Dip2px(250);
        }

        ObjectAnimator hideAnimator, showAnimator;
        bool visible = true;
        int move;
        Context context;

        bool IsInstanceOf<T>(System.Object instance)
        {
            return instance.GetType().IsAssignableFrom(typeof(T));
        }

        public override void OnNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View target, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed, int type)
        {
            base.OnNestedScroll(coordinatorLayout, child, target, dxConsumed, dyConsumed, dxUnconsumed, dyUnconsumed, type);

            var fab = child;
            if (dyConsumed > 0 && visible)
            {
                if (hideAnimator == null)
                {
                    hideAnimator = ObjectAnimator.OfFloat(fab, "translationY", 0, move);
                    hideAnimator.SetInterpolator(new FastOutSlowInInterpolator());
                    hideAnimator.SetDuration(200).Start();
                }
                else
                {
                    // Stops a running show animation first, so the two animators do not write
                    // translationY at the same time.
                    if (showAnimator != null && showAnimator.IsRunning)
                        showAnimator.Cancel();
                    hideAnimator.Start();
                }
                // The flag changes as soon as the animation starts, so later scroll events in the
                // same direction do not restart it.
                visible = false;
            }
            else if ((dyConsumed < 0) && !visible)
            {
                if (showAnimator == null)
                {
                    showAnimator = ObjectAnimator.OfFloat(fab, "translationY", move, 0);
                    showAnimator.SetInterpolator(new FastOutSlowInInterpolator());
                    showAnimator.SetDuration(200).Start();
                }
                else
                {
                    if (hideAnimator != null && hideAnimator.IsRunning)
                        hideAnimator.Cancel();
                    showAnimator.Start();
                }
                visible = true;
            }
        }

        public override bool OnStartNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View directTargetChild, View target, int axes, int type)
        {
            // Returning false for a horizontal scroll means this behavior gets no OnNestedScroll
            // calls for it.
            return axes == ViewCompat.ScrollAxisVertical;
        }

        public int Dip2px(float dpValue)
        {
            float scale = context.Resources.DisplayMetrics.Density;
            // Adding 0.5 before the int cast rounds positive results to the nearest pixel; for
            // example, 250 × 2.625 = 656.25, and 656.75 truncates to 656.
            return (int)(dpValue * scale + 0.5f);
        }
    }
}
