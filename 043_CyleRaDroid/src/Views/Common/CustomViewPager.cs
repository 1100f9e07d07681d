/*
 * A ViewPager whose swipe paging can be switched off at runtime. When IsPagingDisabled is set,
 * both touch hooks return false before the base pager sees the event, so the pager neither takes
 * gestures from its pages nor changes page.
 */
using System;
using Android.Content;
using Android.Views;
using AndroidX.ViewPager.Widget;

namespace CyleRa.Droid.Views.Common
{
    public  class CustomViewPager : ViewPager
    {
        /// <summary>
        /// Read on every touch event rather than cached, so it can be changed at any time.
        /// </summary>
        public bool IsPagingDisabled { get; set; }

        public CustomViewPager(Context context) : base(context)
        {
        }

        public CustomViewPager(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected CustomViewPager(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return !IsPagingDisabled && base.OnInterceptTouchEvent(ev);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            return !IsPagingDisabled && base.OnTouchEvent(e);
        }

        protected override void OnPageScrolled(int position, float offset, int offsetPixels)
        {
            base.OnPageScrolled(position, offset, offsetPixels);
        }
    }
}
