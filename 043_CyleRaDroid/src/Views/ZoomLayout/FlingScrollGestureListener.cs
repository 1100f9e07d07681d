/*
 * Turns GestureDetector scroll and fling callbacks into pan and fling calls on a ZoomEngine,
 * zeroing the component of any axis whose pan is disabled. A scroll only pans once the engine
 * accepts the Scrolling state. OnScrollEnd, called from outside the detector, applies the engine's
 * bound corrections when it reports overscroll and then sets the state back to None.
 */
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace CyleRa.Droid.Views.ZoomLayout
{
    public class FlingScrollGestureListener : Java.Lang.Object, GestureDetector.IOnGestureListener
    {
        private readonly ZoomEngine zoomEngine;

        public FlingScrollGestureListener(ZoomEngine zoomEngine)
        {
            this.zoomEngine = zoomEngine;
        }

        public void OnLongPress(MotionEvent e)
        {
        }

        public void OnShowPress(MotionEvent e)
        {
        }

        /// <summary>
        /// Returns false, so taps are left to other handlers.
        /// </summary>
        public bool OnSingleTapUp(MotionEvent e)
        {
            return false;
        }

        public bool OnDown(MotionEvent e)
        {
            return false;
        }

        public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            // The int cast truncates toward zero, so 1500.7 becomes 1500.
            var reversedVelocityX = (int)(zoomEngine.HorizontalPanEnabled ? velocityX : 0f);
            var reversedVelocityY = (int)(zoomEngine.VerticalPanEnabled ? velocityY : 0f);
            return zoomEngine.StartFling(reversedVelocityX, reversedVelocityY);
        }

        public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            // A false result from SetState leaves the pan untouched and reports the scroll as
            // unhandled.
            if (zoomEngine.SetState(State.Scrolling))
            {
                // GestureDetector reports the previous position minus the current one, so negating
                // gives the finger's direction of movement.
                distanceX = zoomEngine.HorizontalPanEnabled ? -distanceX : 0f;
                distanceY = zoomEngine.VerticalPanEnabled ? -distanceY : 0f;
                zoomEngine.ApplyScaledPan(distanceX, distanceY);
                return true;
            }
            return false;
        }

        internal void OnScrollEnd()
        {
            if (zoomEngine.OverScrollHorizontal || zoomEngine.OverScrollVertical)
            {
                var correctedX = zoomEngine.EnsureTranslationBounds(0, true);
                var correctedY = zoomEngine.EnsureTranslationBounds(0, false);
                // The engine's correction values for both axes are applied as a single pan.
                if (correctedX != 0f || correctedY != 0)
                {
                    // Move the content back into bounds, then return.
                    zoomEngine.ApplyScaledPan(correctedX, correctedY);
                    zoomEngine.SetState(State.None);
                    return;
                }
            }

            zoomEngine.SetState(State.None);
        }
    }
}
