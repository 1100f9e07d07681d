/*
 * Caps the vertical speed of flings on a RecyclerView.
 */
using AndroidX.RecyclerView.Widget;
using System;

namespace Cylera.Mobile.TeetimeResult.Droid.Views
{
    public class OnSlowFlingListener : RecyclerView.OnFlingListener
    {
        protected RecyclerView recyclerView;
        protected int maxVelocityY;

        public OnSlowFlingListener(RecyclerView recyclerView, int maxVelocityY = 5000)
        {
            this.recyclerView = recyclerView ?? throw new ArgumentNullException(nameof(recyclerView));
            this.maxVelocityY = maxVelocityY;
        }

        public override bool OnFling(int velocityX, int velocityY)
        {
            // The long cast keeps Math.Abs from overflowing on int.MinValue. Example: velocityY
            // -8000 with a cap of 5000 becomes -5000; the capped fling runs, and returning true
            // consumes the original fling. Slower flings return false and proceed normally.
            if (Math.Abs((long)velocityY) > maxVelocityY)
            {
                velocityY = maxVelocityY * Math.Sign(velocityY);
                recyclerView.Fling(velocityX, velocityY);
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
