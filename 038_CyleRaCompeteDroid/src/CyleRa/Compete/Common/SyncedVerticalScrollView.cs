/*
 * A ScrollView that passes every scroll change to an attached listener, which is how ScrollManager
 * keeps other registered views aligned with it. Every constructor runs the same setup, which
 * creates a private OverScroller that the overridden Fling restarts.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using CyleRa.Compete.WebView.Interfaces;

namespace CyleRa.Compete.Common
{
    public class SyncedVerticalScrollView : ScrollView, IScrollNotifier
    {
        private OverScroller scroller;

        /// <summary>
        /// ScrollManager.AddScrollClient sets this. While it is null, scroll changes are not passed
        /// on.
        /// </summary>
        public IScrollListener ScrollListener { get; set; }

        public SyncedVerticalScrollView(Context context) : base(context)
        {
            Init();
        }

        public SyncedVerticalScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public SyncedVerticalScrollView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            Init();
        }

        /// <summary>
        /// The Android runtime uses this constructor when wrapping an existing Java object, and it
        /// also runs Init.
        /// </summary>
        protected SyncedVerticalScrollView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
            Init();
        }

        public SyncedVerticalScrollView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(
            context, attrs, defStyleAttr, defStyleRes)
        {
            Init();
        }

        void Init()
        {
            Invalidate();
            scroller = new OverScroller(Context);
        }

        protected override void OnScrollChanged(int l, int t, int oldl, int oldt)
        {
            // The base handling runs first, and then the listener gets this view along with its
            // new and old offsets.
            base.OnScrollChanged(l, t, oldl, oldt);
            if (ScrollListener != null)
                ScrollListener.OnScrollChanged(this, l, t, oldl, oldt);
        }

        public override void Fling(int velocityY)
        {
            try
            {
                this.scroller.ForceFinished(true);
                // The arguments are start x, start y, velocity x, velocity y, x range 0 to 0, and
                // y range 0 to the first child's height. A view with no child throws here.
                this.scroller.Fling(this.ScrollX, this.ScrollY, 0, velocityY, 0, 0, 0, this.GetChildAt(0).Height);

            }
            catch (ObjectDisposedException)
            {
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            try
            {
                bool r = base.OnTouchEvent(e);
                if (r && e.Action == MotionEventActions.Up)
                {
                    var pulsaciones = scroller.IsFinished;
                }
                return r;
            }
            catch (ObjectDisposedException)
            {
                // A disposed view reports the touch as unhandled.
                return false;
            }
        }
    }
}
