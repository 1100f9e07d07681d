/*
 * Adapts a delegate into a gesture listener that only handles double taps. All three constructors
 * end in one MotionEvent-to-bool delegate whose result is returned from OnDoubleTap.
 */
using Android.Views;
using System;

namespace CyleRa.Droid.Listeners
{
    public class DoubleTapGestureListener : GestureDetector.SimpleOnGestureListener
    {
        private readonly Func<MotionEvent, bool> onDoubleTap;

        /// <summary>
        /// The lambda returns nothing, so it binds to the Action&lt;MotionEvent&gt; overload and
        /// the tap is reported as handled.
        /// </summary>
        public DoubleTapGestureListener(Action onDoubleTap) : this(e => onDoubleTap()) { }

        public DoubleTapGestureListener(Action<MotionEvent> onDoubleTap) : this(e =>
        {
            onDoubleTap(e);

            return true;
        })
        { }

        public DoubleTapGestureListener(Func<MotionEvent, bool> onDoubleTap)
        {
            this.onDoubleTap = onDoubleTap;
        }

        public override bool OnDoubleTap(MotionEvent e) => onDoubleTap(e);
    }
}
