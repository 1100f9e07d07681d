using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.ViewPager.Widget;

namespace CyleRa.Compete.Droid.Views
{
    /// <summary>
    /// A pager whose swiping can be turned off, so that its pages change only from code.
    /// </summary>
    public class CustomViewPager : ViewPager
    {
        public bool PagingEnabled { get; protected set; } = true;

        public CustomViewPager(Context context) : base(context)
        {
        }

        public CustomViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetPagingEnabled(bool enabled)
        {
            PagingEnabled = enabled;
        }
    }
}
