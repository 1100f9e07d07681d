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
    /// <summary>
    /// Registers a fixed Java name so a layout's behaviour attribute can name this class;
    /// CoordinatorLayout then builds it through the (Context, IAttributeSet) constructor.
    /// </summary>
    [Android.Runtime.Register("cylera.mobile.ui.utils.ScrollingFABBehavior")]
    public class ScrollingFABBehavior : CoordinatorLayout.Behavior
    {
        public ScrollingFABBehavior(Context context, IAttributeSet att) : base(context, att)
        {
            // Must be set before Dip2px runs, which reads the display density from it.
            this.context = context;
            move = Dip2px(250);
        }

        ObjectAnimator anm1, anm2;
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
            // The visible flag makes only the first downward scroll event start the animation;
            // later events in the same direction do nothing.
            if (dyConsumed > 0 && visible)
            {
                if (anm1 == null)
                {
                    anm1 = ObjectAnimator.OfFloat(fab, "translationY", 0, move);
                    anm1.SetInterpolator(new FastOutSlowInInterpolator());
                    anm1.SetDuration(200).Start();
                }
                else
                {
                    // Cancel the opposite slide first so two animators never drive translationY at
                    // once.
                    if (anm2 != null && anm2.IsRunning)
                        anm2.Cancel();
                    anm1.Start();
                }
                visible = false;
            }
            else if ((dyConsumed < 0) && !visible)
            {
                if (anm2 == null)
                {
                    anm2 = ObjectAnimator.OfFloat(fab, "translationY", move, 0);
                    anm2.SetInterpolator(new FastOutSlowInInterpolator());
                    anm2.SetDuration(200).Start();
                }
                else
                {
                    if (anm1 != null && anm1.IsRunning)
                        anm1.Cancel();
                    anm2.Start();
                }
                visible = true;
            }
        }

        public override bool OnStartNestedScroll(CoordinatorLayout coordinatorLayout, Java.Lang.Object child, View directTargetChild, View target, int axes, int type)
        {
            // Only an exactly vertical axes value is accepted. Returning false means
            // OnNestedScroll is not called for this scroll.
            return axes == ViewCompat.ScrollAxisVertical;
        }

        public int Dip2px(float dpValue)
        {
            float scale = context.Resources.DisplayMetrics.Density;
            // Adding 0.5 before truncating rounds to the nearest pixel, so 250 dp at density 2.75
            // gives 688 px.
            return (int)(dpValue * scale + 0.5f);
        }
    }
}
